/*
 * Keeps a static table of named envelopes and turns a name plus a playback time into a level.
 * PCCSetting fills the table with nine built-in curves, and LoadPCC appends one entry per "NMPCC"
 * version 1 file. GetPCCLevel evaluates four sources A to D and a sine through NativePCC and
 * Adjuster, then mixes them by flags into one value. A source may name another stored entry, which
 * recurses, and a per-thread stack stops cycles. PCCSetting replaces the whole table, so calling
 * it after LoadPCC discards every loaded entry.
 */
using System;
using System.IO;
using System.Collections;

namespace PCCEditor
{
	public class PCCMath
	{
		//非常に長いと思われる宣言
		private struct PCCData
		{
			public string DataName;
			/// <summary>
			/// Each source is either a built-in curve name handled directly by NativePCC or the
			/// DataName of another entry, which is evaluated recursively.
			/// </summary>
			public string ASource,BSource,CSource,DSource;
			/// <summary>
			/// A source's raw value v becomes Shift + AmpLevel*v before its limits are applied.
			/// </summary>
			public double AAmpLevel,BAmpLevel,CAmpLevel,AShift,BShift,CShift,DShift,DAmpLevel;
			/// <summary>
			/// Upper and lower limits given to Adjuster for each source, together with the matching
			/// AAType to DAType mode.
			/// </summary>
			public double AULimit,ALLimit,BULimit,BLLimit,CULimit,CLLimit,DULimit,DLLimit;
			/// <summary>
			/// The 0..1 playback time is mapped linearly onto Start..End before it reaches the
			/// source curve.
			/// </summary>
			public double ATimeStart,ATimeEnd,BTimeStart,BTimeEnd,CTimeStart,CTimeEnd,DTimeStart,DTimeEnd;
			/// <summary>
			/// Sine phase range in degrees; the defaults 0..360 give one full cycle over the
			/// playback time.
			/// </summary>
			public double SineStart,SineEnd;
			public int AAType,BAType,CAType,DAType;
			/// <summary>
			/// Limits of the final Adjuster; UseDBias swaps the upper limit for the value D and
			/// UseCBias swaps the lower limit for C.
			/// </summary>
			public double AdjusterULimit,AdjusterLLimit;
			public int AdjusterType;
			public bool AdjusterUseDBias,AdjusterUseCBias;
			/// <summary>
			/// Each Amp flag multiplies one mixing stage by an operand and each Add flag adds it;
			/// GetPCCLevel shows which stage each pair drives.
			/// </summary>
			public bool EAmp,EAdd,FAmp,FAdd,GAmp,GAdd,HAmp,HAdd,IAmp,IAdd;
			/// <summary>
			/// When set, the adjusted D clamped to 0..1 serves as A's time, and ATimeStart and
			/// ATimeEnd are ignored.
			/// </summary>
			public bool FM;
		}
		/// <summary>
		/// An entry's index is the order it was added. Lookups return the first entry whose name
		/// matches, so a later entry with a duplicate name is never found.
		/// </summary>
		private static PCCData[] p_PCCParam;
		//評価中のPCC名（循環参照の検出用）
		[ThreadStatic]
		private static Stack p_PCCEvaluating;

		/// <summary>
		/// メインウィンドウ初期化時に呼び出します
		/// </summary>
		public static void PCCSetting()
		{
			p_PCCParam=new PCCData[9];
			// Shift fields are not assigned here and stay 0.0. Each built-in therefore passes its
			// curve through unchanged within -0.5..1.
			for(int i=0;i<9;i++)
			{
				p_PCCParam[i].ASource="Line";
				p_PCCParam[i].BSource="Line";
				p_PCCParam[i].CSource="Line";
				p_PCCParam[i].DSource="Line";
				p_PCCParam[i].AAmpLevel=1.0;
				p_PCCParam[i].BAmpLevel=1.0;
				p_PCCParam[i].CAmpLevel=1.0;
				p_PCCParam[i].DAmpLevel=1.0;
				p_PCCParam[i].AULimit=1.0;
				p_PCCParam[i].ALLimit=-0.5;
				p_PCCParam[i].BULimit=1.0;
				p_PCCParam[i].BLLimit=-0.5;
				p_PCCParam[i].CULimit=1.0;
				p_PCCParam[i].CLLimit=-0.5;
				p_PCCParam[i].DULimit=1.0;
				p_PCCParam[i].DLLimit=-0.5;
				p_PCCParam[i].ATimeStart=0.0;
				p_PCCParam[i].ATimeEnd=1.0;
				p_PCCParam[i].BTimeStart=0.0;
				p_PCCParam[i].BTimeEnd=1.0;
				p_PCCParam[i].CTimeStart=0.0;
				p_PCCParam[i].CTimeEnd=1.0;
				p_PCCParam[i].DTimeStart=0.0;
				p_PCCParam[i].DTimeEnd=1.0;
				p_PCCParam[i].SineStart=0.0;
				p_PCCParam[i].SineEnd=360.0;
				p_PCCParam[i].AAType=0;
				p_PCCParam[i].BAType=0;
				p_PCCParam[i].CAType=0;
				p_PCCParam[i].DAType=0;
				p_PCCParam[i].AdjusterULimit=1.0;
				p_PCCParam[i].AdjusterLLimit=-0.5;
				p_PCCParam[i].AdjusterType=PCCMathI.AdjusterTypeFlag.ATFLimit;
				p_PCCParam[i].AdjusterUseDBias=false;
				p_PCCParam[i].AdjusterUseCBias=false;
				p_PCCParam[i].EAmp=false;
				p_PCCParam[i].EAdd=false;
				p_PCCParam[i].FAmp=false;
				p_PCCParam[i].FAdd=false;
				p_PCCParam[i].GAmp=false;
				p_PCCParam[i].GAdd=false;
				p_PCCParam[i].HAmp=false;
				p_PCCParam[i].HAdd=false;
				p_PCCParam[i].IAmp=false;
				p_PCCParam[i].IAdd=false;
				p_PCCParam[i].FM=false;
			}
			// Every built-in has DataName equal to ASource. For example, "Step" at t=0.7 gives
			// A=1, which every default-off stage passes through to the result, 1.
			p_PCCParam[0].DataName="Line";
			p_PCCParam[0].ASource="Line";
			p_PCCParam[1].DataName="LineD";
			p_PCCParam[1].ASource="LineD";
			p_PCCParam[2].DataName="Step";
			p_PCCParam[2].ASource="Step";
			p_PCCParam[3].DataName="Curve2";
			p_PCCParam[3].ASource="Curve2";
			p_PCCParam[4].DataName="Curve2D";
			p_PCCParam[4].ASource="Curve2D";
			p_PCCParam[5].DataName="Curve2T";
			p_PCCParam[5].ASource="Curve2T";
			p_PCCParam[6].DataName="Curve3";
			p_PCCParam[6].ASource="Curve3";
			p_PCCParam[7].DataName="Curve3D";
			p_PCCParam[7].ASource="Curve3D";
			p_PCCParam[8].DataName="Curve3T";
			p_PCCParam[8].ASource="Curve3T";
		}

		//PCCの取得呼び出し
		/// <summary>
		/// PCCファイルを読み込みます
		/// </summary>
		/// <param name="FilePath">読み込むPCCファイルのフルパス</param>
		public static void LoadPCC(string FilePath)
		{
			FileStream tFileStream=new FileStream(FilePath,FileMode.Open,FileAccess.Read);
			BinaryReader tReader=new BinaryReader(tFileStream);
			// ReadString expects a length-prefixed string. Without the "NMPCC" tag, and for any
			// version other than 1, nothing is added and the file is only closed.
			if(tReader.ReadString()=="NMPCC")	//識別文字列を検出したら
			{
				int Version=tReader.ReadInt32();
				switch(Version)
				{
					case 1:	//バージョン1形式
					{
						PCCData tPCCData=new PCCData();
						//PCC名を生成
						string[] PCCTextSplitter=FilePath.Split(new char[]{'\\','/'});
						string PCCName=PCCTextSplitter[FilePath.Split(new char[]{'\\','/'}).Length-1];
						tPCCData.DataName=PCCName.Substring(0,PCCName.LastIndexOf('.'));

						// Fields are read in file order, which differs from the struct layout:
						// four upper limits then four lower limits, then starts, then ends, and
						// the sine range after the flags. A writer must match this order exactly.
						tPCCData.ASource=tReader.ReadString();
						tPCCData.BSource=tReader.ReadString();
						tPCCData.CSource=tReader.ReadString();
						tPCCData.DSource=tReader.ReadString();
						tPCCData.AAmpLevel=tReader.ReadDouble();
						tPCCData.BAmpLevel=tReader.ReadDouble();
						tPCCData.CAmpLevel=tReader.ReadDouble();
						tPCCData.DAmpLevel=tReader.ReadDouble();
						tPCCData.AShift=tReader.ReadDouble();
						tPCCData.BShift=tReader.ReadDouble();
						tPCCData.CShift=tReader.ReadDouble();
						tPCCData.DShift=tReader.ReadDouble();
						tPCCData.AAType=tReader.ReadInt32();
						tPCCData.BAType=tReader.ReadInt32();
						tPCCData.CAType=tReader.ReadInt32();
						tPCCData.DAType=tReader.ReadInt32();
						tPCCData.AULimit=tReader.ReadDouble();
						tPCCData.BULimit=tReader.ReadDouble();
						tPCCData.CULimit=tReader.ReadDouble();
						tPCCData.DULimit=tReader.ReadDouble();
						tPCCData.ALLimit=tReader.ReadDouble();
						tPCCData.BLLimit=tReader.ReadDouble();
						tPCCData.CLLimit=tReader.ReadDouble();
						tPCCData.DLLimit=tReader.ReadDouble();
						tPCCData.ATimeStart=tReader.ReadDouble();
						tPCCData.BTimeStart=tReader.ReadDouble();
						tPCCData.CTimeStart=tReader.ReadDouble();
						tPCCData.DTimeStart=tReader.ReadDouble();
						tPCCData.ATimeEnd=tReader.ReadDouble();
						tPCCData.BTimeEnd=tReader.ReadDouble();
						tPCCData.CTimeEnd=tReader.ReadDouble();
						tPCCData.DTimeEnd=tReader.ReadDouble();
						tPCCData.EAmp=tReader.ReadBoolean();
						tPCCData.EAdd=tReader.ReadBoolean();
						tPCCData.FAmp=tReader.ReadBoolean();
						tPCCData.FAdd=tReader.ReadBoolean();
						tPCCData.GAmp=tReader.ReadBoolean();
						tPCCData.GAdd=tReader.ReadBoolean();
						tPCCData.HAmp=tReader.ReadBoolean();
						tPCCData.HAdd=tReader.ReadBoolean();
						tPCCData.IAmp=tReader.ReadBoolean();
						tPCCData.IAdd=tReader.ReadBoolean();
						tPCCData.SineStart=tReader.ReadDouble();
						tPCCData.SineEnd=tReader.ReadDouble();
						tPCCData.FM=tReader.ReadBoolean();
						tPCCData.AdjusterULimit=tReader.ReadDouble();
						tPCCData.AdjusterLLimit=tReader.ReadDouble();
						tPCCData.AdjusterType=tReader.ReadInt32();
						tPCCData.AdjusterUseDBias=tReader.ReadBoolean();
						tPCCData.AdjusterUseCBias=tReader.ReadBoolean();

						//p_PCCParamに追加
						Queue tQueue=new Queue();
						//要素をキューに格納
						if(p_PCCParam!=null)
						{
							for(int i=0;i<p_PCCParam.Length;i++)
							{
								tQueue.Enqueue(p_PCCParam[i]);
							}
							p_PCCParam=new PCCData[p_PCCParam.Length+1];					//要素を1つ追加
						}
						else
						{
							p_PCCParam=new PCCData[1];
						}
						//格納した順に書き出し
						for(int i=0;i<p_PCCParam.Length-1;i++)
						{
							p_PCCParam[i]=(PCCData)tQueue.Dequeue();
						}
						p_PCCParam[p_PCCParam.Length-1]=tPCCData;
						break;
					}
				}
			}
			// Closing the reader also closes the underlying FileStream.
			tReader.Close();
		}

		/// <summary>
		/// 指定した名前のPCCを検索します
		/// </summary>
		/// <param name="GetPCCName">取得したいPCC名</param>
		/// <returns>指定したPCC名を持つPCCのIndex</returns>
		public static int GetPCCIndex(string GetPCCName)
		{
			// The table is null only if neither PCCSetting nor LoadPCC has run yet.
			if(p_PCCParam!=null)
			{
				for(int i=0;i<p_PCCParam.Length;i++)
				{
					// The match is an exact, case-sensitive string comparison.
					if(p_PCCParam[i].DataName==GetPCCName)
					{
						return i;
					}
				}
			}
			return -1;
		}
		/// <summary>
		/// 指定したPCC名と再生時刻を元にPCCデータをボリュームに適用するfloat値に復元します
		/// </summary>
		/// <param name="GetPCCName">取得したいPCC名</param>
		/// <param name="GetPCCTime">取得したい時刻(0.0～1.0)</param>
		/// <returns>ボリュームに適用するfloat値</returns>
		public static double GetPCCLevel(string GetPCCName,double GetPCCTime)
		{
			// An empty table or an unknown name yields level 0 instead of an error.
			if(PCCCount==0)
			{
				return 0;
			}
			else
			{
				if(GetPCCIndex(GetPCCName)==-1)
				{
					return 0;
				}
				else
				{
					int tPCCIndex=GetPCCIndex(GetPCCName);
					// The time is mapped but not clamped. For example, with BTimeStart 0.2,
					// BTimeEnd 0.6 and t=0.5, B is sampled at 0.4.
					double B=NativePCC(p_PCCParam[tPCCIndex].BSource,p_PCCParam[tPCCIndex].BTimeStart+(p_PCCParam[tPCCIndex].BTimeEnd-p_PCCParam[tPCCIndex].BTimeStart)*GetPCCTime);
					double C=NativePCC(p_PCCParam[tPCCIndex].CSource,p_PCCParam[tPCCIndex].CTimeStart+(p_PCCParam[tPCCIndex].CTimeEnd-p_PCCParam[tPCCIndex].CTimeStart)*GetPCCTime);
					double D=NativePCC(p_PCCParam[tPCCIndex].DSource,p_PCCParam[tPCCIndex].DTimeStart+(p_PCCParam[tPCCIndex].DTimeEnd-p_PCCParam[tPCCIndex].DTimeStart)*GetPCCTime);
					// Each source gets its shift and amplification first, then its own limiter.
					B=PCCMathI.Adjuster(p_PCCParam[tPCCIndex].BShift+p_PCCParam[tPCCIndex].BAmpLevel*B,p_PCCParam[tPCCIndex].BULimit,p_PCCParam[tPCCIndex].BLLimit,p_PCCParam[tPCCIndex].BAType);
					C=PCCMathI.Adjuster(p_PCCParam[tPCCIndex].CShift+p_PCCParam[tPCCIndex].CAmpLevel*C,p_PCCParam[tPCCIndex].CULimit,p_PCCParam[tPCCIndex].CLLimit,p_PCCParam[tPCCIndex].CAType);
					D=PCCMathI.Adjuster(p_PCCParam[tPCCIndex].DShift+p_PCCParam[tPCCIndex].DAmpLevel*D,p_PCCParam[tPCCIndex].DULimit,p_PCCParam[tPCCIndex].DLLimit,p_PCCParam[tPCCIndex].DAType);
					// Degrees are converted to radians; with the default range, t=0.25 gives
					// sin(90°) = 1.
					double I=Math.Sin((Math.PI*(p_PCCParam[tPCCIndex].SineStart+(p_PCCParam[tPCCIndex].SineEnd-p_PCCParam[tPCCIndex].SineStart)*GetPCCTime))/180);
					double A;
					if(p_PCCParam[tPCCIndex].FM)
					{
						// D must be computed before this branch because it drives A's time. For
						// example, D=1.3 is clamped to 1, the end of A's curve.
						double LFOTime=PCCMathI.Adjuster(D,1,0,PCCMathI.AdjusterTypeFlag.ATFLimit);
						A=NativePCC(p_PCCParam[tPCCIndex].ASource,LFOTime);
						A=PCCMathI.Adjuster(p_PCCParam[tPCCIndex].AShift+p_PCCParam[tPCCIndex].AAmpLevel*A,p_PCCParam[tPCCIndex].AULimit,p_PCCParam[tPCCIndex].ALLimit,p_PCCParam[tPCCIndex].AAType);
					}
					else
					{
						A=NativePCC(p_PCCParam[tPCCIndex].ASource,p_PCCParam[tPCCIndex].ATimeStart+(p_PCCParam[tPCCIndex].ATimeEnd-p_PCCParam[tPCCIndex].ATimeStart)*GetPCCTime);
						A=PCCMathI.Adjuster(p_PCCParam[tPCCIndex].AShift+p_PCCParam[tPCCIndex].AAmpLevel*A,p_PCCParam[tPCCIndex].AULimit,p_PCCParam[tPCCIndex].ALLimit,p_PCCParam[tPCCIndex].AAType);
					}
					
					// E is the sine, multiplied by C if IAmp is set and then increased by C if
					// IAdd is set. Later stages reuse E.
					double E;
					if(p_PCCParam[tPCCIndex].IAmp)
					{
						E=I*C;
					}
					else
					{
						E=I;
					}
					if(p_PCCParam[tPCCIndex].IAdd)
					{
						E+=C;
					}
					// Stage order matters: F comes from A, G from B, and H combines F with G. For
					// example, A=0.5, E=0.2 and EAmp give F=0.1, and with B=0.8 and FAmp, H=0.08.
					double F;
					if(p_PCCParam[tPCCIndex].EAmp)
					{
						F=A*E;
					}
					else
					{
						F=A;
					}
					if(p_PCCParam[tPCCIndex].EAdd)
					{
						F+=E;
					}
					double G;
					if(p_PCCParam[tPCCIndex].HAmp)
					{
						G=B*E;
					}
					else
					{
						G=B;
					}
					if(p_PCCParam[tPCCIndex].HAdd)
					{
						G+=E;
					}
					double H;
					if(p_PCCParam[tPCCIndex].FAmp)
					{
						H=F*G;
					}
					else
					{
						H=F;
					}
					if(p_PCCParam[tPCCIndex].FAdd)
					{
						H+=G;
					}
					// J is the last mix before the final limiter, so with every flag off the
					// result depends only on A.
					double J;
					if(p_PCCParam[tPCCIndex].GAmp)
					{
						J=H*E;
					}
					else
					{
						J=H;
					}
					if(p_PCCParam[tPCCIndex].GAdd)
					{
						J+=E;
					}
					double JJ;
					// Using C or D as dynamic limits can make the range narrow or inverted.
					// Adjuster then returns the upper limit or the midpoint instead of J.
					if(p_PCCParam[tPCCIndex].AdjusterUseCBias && p_PCCParam[tPCCIndex].AdjusterUseDBias)
					{
						JJ=PCCMathI.Adjuster(J,D,C,p_PCCParam[tPCCIndex].AdjusterType);
					}
					else if(p_PCCParam[tPCCIndex].AdjusterUseCBias && !p_PCCParam[tPCCIndex].AdjusterUseDBias)
					{
						JJ=PCCMathI.Adjuster(J,p_PCCParam[tPCCIndex].AdjusterULimit,C,p_PCCParam[tPCCIndex].AdjusterType);
					}
					else if(!p_PCCParam[tPCCIndex].AdjusterUseCBias && p_PCCParam[tPCCIndex].AdjusterUseDBias)
					{
						JJ=PCCMathI.Adjuster(J,D,p_PCCParam[tPCCIndex].AdjusterLLimit,p_PCCParam[tPCCIndex].AdjusterType);
					}
					else
					{
						JJ=PCCMathI.Adjuster(J,p_PCCParam[tPCCIndex].AdjusterULimit,p_PCCParam[tPCCIndex].AdjusterLLimit,p_PCCParam[tPCCIndex].AdjusterType);
					}
					return JJ;
				}
			}
		}
		//0から正規化された指定時刻を
		//デフォルトのエンベロープで返します
		private static double NativePCC(string GetPCCName,double GetPCCTime)
		{
			// Built-in curves on t in 0..1. LineD is a triangle peaking at 1 when t is 0.5.
			// Curve2D and Curve3D are humps returning to 0 at t=1. Curve2T and Curve3T rise from 0
			// to 1 around a flat middle, for example Curve2T(0.25)=0.375.
			switch(GetPCCName)
			{
				case "Line":
					return GetPCCTime;
				case "LineD":
					if(GetPCCTime <= 0.5)
					{
						return GetPCCTime*2;
					}
					return 2-(GetPCCTime*2);
				case "Step":
					// Step stays 0 up to and including t=0.5.
					if(GetPCCTime <= 0.5)
					{
						return 0;
					}
					return 1;
				case "Curve2":
					return Math.Pow(GetPCCTime,2);
				case "Curve2D":
					return 1-Math.Pow(1-(GetPCCTime*2),2);
				case "Curve2T":
					if(GetPCCTime <= 0.5)
					{
						return 0.5-0.5*Math.Pow(1-(GetPCCTime*2),2);
					}
					return 0.5+0.5*Math.Pow(1-(GetPCCTime*2),2);
				case "Curve3":
					return Math.Pow(GetPCCTime,3);
				case "Curve3D":
					if(GetPCCTime <= 0.5)
					{
						return 1-Math.Pow(1-(GetPCCTime*2),3);
					}
					return 1+Math.Pow(1-(GetPCCTime*2),3);
				case "Curve3T":
					return 0.5-0.5*Math.Pow(1-(GetPCCTime*2),3);
				default:
					// Each thread starts with a null stack, so it is created lazily here. The
					// top-level name is not pushed, so a self-reference is cut on its second
					// lookup and contributes 0.
					if(p_PCCEvaluating==null)
					{
						p_PCCEvaluating=new Stack();
					}
					//評価中のPCCを再び参照した場合は見つからないPCCと同じく0を返す
					if(p_PCCEvaluating.Contains(GetPCCName))
					{
						return 0;
					}
					// Names are pushed only around the recursive call, so a name may appear
					// several times in sibling sources without counting as a cycle.
					p_PCCEvaluating.Push(GetPCCName);
					try
					{
						return GetPCCLevel(GetPCCName,GetPCCTime);
					}
					finally
					{
						// Popping in finally keeps the stack balanced even if the nested
						// evaluation throws.
						p_PCCEvaluating.Pop();
					}
			}
		}
		/// <summary>
		/// 格納されているPCCの数を取得します
		/// </summary>
		public static int PCCCount
		{
			get
			{
				if(p_PCCParam!=null)
				{
					return p_PCCParam.Length;
				}
				return 0;
			}
		}
		/// <summary>
		/// PCCの名前を取得します
		/// </summary>
		/// <param name="tIndex">取得するPCCのインデックス</param>
		/// <returns>PCCの名前</returns>
		public static string GetPCCName(int tIndex)
		{
			// The index must lie in 0..PCCCount-1; no range check is made.
			return p_PCCParam[tIndex].DataName;
		}

		//PCC等で設定する値のリミッタの動作を表すフラグ
		//	↓リミッタの種類。順番は「%属性」で選択できる順番
		//	0	上限下限のリミット・設定は%属性ボタンで可能（下限>上限の場合はその中間値を出力）
		//	1	上限下限を超えた場合は、上限下限を跨がない直近の値で折り返します
		//	↓0～50%地域に適用するリミット↓　↓50～100%地域に適用するリミット↓
		//	　　　　　＼　　　　　　　　　　　／
		//	　　　　　　～＼　　　　　　／～
		//	　　　　　　　＼～　　　　～／
		//	　　　　ー－－－－－－－－－－－－ー
		//	　　　　　　　　／～　　　～＼
		//	　　　　　　　／　　　　　　　＼
		//	　　　＼／
		//	2	1を使った瞬間、－300%とかに飛ぶので、上限と下限の間の余りのみ加減算して利用します
		//	余りくんのリミットは、
		//	　　　　　　　　　　＼／
		//	　　　　　　　　／　　　＼
		//	　　　　　　　／　　　　　＼
		//	　　　　！－－－－－－－－－－－－！
		//	　　　　／　　　　　　　　　　　　＼
		//	　＼／
		//	みたいなことになる
		public class PCCMathI
		{
			//アダスタ（リミッタ）の動作設定フラグを格納
			public class AdjusterTypeFlag
			{
				/// <summary>
				/// リミッタの種類。順番は名前選択リストで選択できる順番
				/// * ATFLimit データを指定範囲にクランプします
				/// * ATFTurn 範囲外に飛び出た場合、範囲内で折り返します
				/// * ATFRemainderデータが範囲外になった時、上下限の範囲から余りを計算し、0から指定した範囲内に収めます
				/// </summary>
				public static string[] FlagNames=new string[]{"Limit","Turn","Remainder"};
				/// <summary>
				/// These values are indexes into FlagNames, so "Limit", "Turn" and "Remainder" line
				/// up with 0, 1 and 2.
				/// </summary>
				public const int ATFLimit=0;
				public const int ATFTurn=1;
				public const int ATFRemainder=2;
				/// <summary>
				/// Must equal the length of FlagNames.
				/// </summary>
				public const int FlagCount=3;
			}
			/// <summary>
			/// Maps a value into LowerLimit..UpperLimit by clamping, reflecting or wrapping. The
			/// checks on degenerate ranges come first and override the chosen mode.
			/// </summary>
			public static double Adjuster(double SourceParam,double UpperLimit,double LowerLimit,int AdjusterType)
			{
				//発散防止用！！
				if(Math.Abs(UpperLimit-LowerLimit) <= 0.01)
				{
					// This check also keeps the modulo steps below from dividing by a zero-width
					// range.
					return UpperLimit;
				}
				//逆に上限より下限が超えているのは発散しないので、
				//TMixの方で使ったようなアルゴリズムで対処
				if(LowerLimit > UpperLimit)
				{
					//それっぽい中間値を返してfreeze
					return (UpperLimit+LowerLimit)/2;
				}
				//以下正常時
				if(AdjusterType==AdjusterTypeFlag.ATFLimit)
				{
					// Plain clamp: with limits 1 and -0.5, the value 1.4 gives 1 and -2 gives
					// -0.5.
					if(UpperLimit < SourceParam)
					{
						return UpperLimit;
					}
					if(LowerLimit > SourceParam)
					{
						return LowerLimit;
					}
					return SourceParam;
				}
				else if(AdjusterType==AdjusterTypeFlag.ATFTurn)
				{
					//折り返しは上下限の幅の2倍で周期的なので、先に周期分を取り除く
					double tPeriod=(UpperLimit-LowerLimit)*2;
					if(SourceParam > UpperLimit)
					{
						// With limits 1 and -0.5 the period is 3. For 5, this gives 1+(4%3)=2, and
						// the loop reflects it to 0.
						SourceParam=UpperLimit+((SourceParam-UpperLimit)%tPeriod);
					}
					else if(SourceParam < LowerLimit)
					{
						SourceParam=LowerLimit-((LowerLimit-SourceParam)%tPeriod);
					}
					// After the reduction, at most two reflections bring the value inside, so the
					// loop ends.
					while(true)
					{
						if(SourceParam > UpperLimit)
						{
							SourceParam=UpperLimit*2-SourceParam;
						}
						else if(SourceParam < LowerLimit)
						{
							SourceParam=LowerLimit*2-SourceParam;
						}
						else
						{
							break;
						}
					}
					return SourceParam;
				}
				else if(AdjusterType==AdjusterTypeFlag.ATFRemainder)
				{
					//上下限の幅の整数倍を先に取り除く
					double tRange=UpperLimit-LowerLimit;
					if(SourceParam > UpperLimit)
					{
						// With limits 1 and -0.5 the range is 1.5. For 2.2, this gives
						// 1+(1.2%1.5)=2.2, and the loop subtracts 1.5 to reach 0.7.
						SourceParam=UpperLimit+((SourceParam-UpperLimit)%tRange);
					}
					else if(SourceParam < LowerLimit)
					{
						SourceParam=LowerLimit-((LowerLimit-SourceParam)%tRange);
					}
					while(true)
					{
						if(SourceParam > UpperLimit)
						{
							SourceParam-=(UpperLimit-LowerLimit);
						}
						else if(SourceParam < LowerLimit)
						{
							SourceParam+=(UpperLimit-LowerLimit);
						}
						else
						{
							break;
						}
					}
					return SourceParam;
				}
				// Any type value other than 0, 1 or 2 returns the input unchanged.
				return SourceParam;
			}
		}
	}
}
