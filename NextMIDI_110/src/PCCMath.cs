/*
 * Loads curve parameter sets from binary files and evaluates them over a normalized time.
 * GetPCCLevel computes four sources A–D, each a built-in shape or another loaded set looked up by
 * name. Each source is sampled inside its own start/end time window, then scaled, shifted and
 * fitted into limits. A sine term built from an angle in degrees joins them through
 * flag-controlled multiply/add stages. A final Adjuster fits the result, and its bounds can come
 * from the D and C values. Loaded sets build up in p_PCCParam in load order; IDs come from an
 * IDKey and names from the file name.
 */
using System.Windows.Forms;
using System;

using System.Collections.Generic;
using System.IO;

namespace NextMIDI_110
{
    public class PCCMath
    {
        /// <summary>
        /// The fields are read in a fixed order, so it must match the order in which the file was
        /// written. A file with another header or version is left without effect and raises no
        /// error.
        /// </summary>
        public void LoadPCC(string FilePath)
        {
            FileStream fs = new FileStream(
                FilePath,
                FileMode.Open,
                FileAccess.Read
            );
            BinaryReader br = new BinaryReader(fs);
            string FileHeader = br.ReadString();
            if (FileHeader == "NMPCC")
            {
                int NMOVer = br.ReadInt32();
                if (NMOVer == 1)
                {
                    PCCData pSet = new PCCData();
                    // DataName is the last path segment up to its last dot, so "sets\wave.fx.pcc"
                    // becomes "wave.fx".
                    string[] PCCFN = FilePath.Split('\\', '/');
                    string Dfn =
                        PCCFN[FilePath.Split('\\', '/').Length - 1];
                    pSet.DataName = Dfn.Substring(0, Dfn.LastIndexOf('.'));

                    // The ID comes from pcckey rather than from the file. Loading two files with
                    // the same name gives two entries, and lookups by name find the first one.
                    pSet.ID = pcckey.GetID();
                    pSet.ASource = br.ReadString();
                    pSet.BSource = br.ReadString();
                    pSet.CSource = br.ReadString();
                    pSet.DSource = br.ReadString();

                    pSet.AAmpLevel = br.ReadDouble();
                    pSet.BAmpLevel = br.ReadDouble();
                    pSet.CAmpLevel = br.ReadDouble();
                    pSet.DAmpLevel = br.ReadDouble();

                    pSet.AShift = br.ReadDouble();
                    pSet.BShift = br.ReadDouble();
                    pSet.CShift = br.ReadDouble();
                    pSet.DShift = br.ReadDouble();

                    pSet.AAType = br.ReadInt32();
                    pSet.BAType = br.ReadInt32();
                    pSet.CAType = br.ReadInt32();
                    pSet.DAType = br.ReadInt32();

                    pSet.AULimit = br.ReadDouble();
                    pSet.BULimit = br.ReadDouble();
                    pSet.CULimit = br.ReadDouble();
                    pSet.DULimit = br.ReadDouble();

                    pSet.ALLimit = br.ReadDouble();
                    pSet.BLLimit = br.ReadDouble();
                    pSet.CLLimit = br.ReadDouble();
                    pSet.DLLimit = br.ReadDouble();

                    pSet.ATimeStart = br.ReadDouble();
                    pSet.BTimeStart = br.ReadDouble();
                    pSet.CTimeStart = br.ReadDouble();
                    pSet.DTimeStart = br.ReadDouble();

                    pSet.ATimeEnd = br.ReadDouble();
                    pSet.BTimeEnd = br.ReadDouble();
                    pSet.CTimeEnd = br.ReadDouble();
                    pSet.DTimeEnd = br.ReadDouble();

                    pSet.EAmp = br.ReadBoolean();
                    pSet.EAdd = br.ReadBoolean();
                    pSet.FAmp = br.ReadBoolean();
                    pSet.FAdd = br.ReadBoolean();
                    pSet.GAmp = br.ReadBoolean();
                    pSet.GAdd = br.ReadBoolean();
                    pSet.HAmp = br.ReadBoolean();
                    pSet.HAdd = br.ReadBoolean();
                    pSet.IAmp = br.ReadBoolean();
                    pSet.IAdd = br.ReadBoolean();

                    pSet.SineStart = br.ReadDouble();
                    pSet.SineEnd = br.ReadDouble();

                    pSet.FM = br.ReadBoolean();

                    pSet.AdjusterULimit = br.ReadDouble();
                    pSet.AdjusterLLimit = br.ReadDouble();
                    pSet.AdjusterType = br.ReadInt32();

                    pSet.AdjusterUseDBias = br.ReadBoolean();
                    pSet.AdjusterUseCBias = br.ReadBoolean();

                    // パラメータをキューから作成
                    Queue<PCCData> PCCParamQueue = new Queue<PCCData>();

                    if (p_PCCParam != null)
                    {
                        for (int i = 0; i < p_PCCParam.Length; i++)
                        {
                            PCCParamQueue.Enqueue(p_PCCParam[i]);
                        }
                        p_PCCParam = new PCCData[p_PCCParam.Length + 1];
                    }
                    else
                    {
                        p_PCCParam = new PCCData[1];
                    }

                    for (int i = 0; i < p_PCCParam.Length - 1; i++)
                    {
                        p_PCCParam[i] = PCCParamQueue.Dequeue();
                    }

                    p_PCCParam[p_PCCParam.Length - 1] = pSet;
                }
            }
            br.Close();
        }

        /// <summary>
        /// Returns the position of the first set with this name, or -1 when nothing is loaded or
        /// nothing matches.
        /// </summary>
        public int GetPCCIndex(string GetPCCName)
        {
            if (p_PCCParam == null)
            {
                return -1;
            }
            else
            {
                for (int i = 0; i < p_PCCParam.Length; i++)
                {
                    if (p_PCCParam[i].DataName == GetPCCName)
                    {
                        return i;
                    }
                }
                return -1;
            }
        }

        /// <summary>
        /// GetPCCTime is mapped linearly into each source's own window. With BTimeStart 0.2,
        /// BTimeEnd 0.6 and time 0.5, B is sampled at 0.2 + 0.4 × 0.5 = 0.4. Returns 0 when nothing
        /// is loaded or the ID is unknown.
        /// </summary>
        public double GetPCCLevel(int PCCID, double GetPCCTime)
        {
            if (PCCCount == 0)
            {
                return 0;
            }
            if (p_PCCParam == null)
            {
                return 0;
            }

            int PCCIndex = -1;

            for (int i = 0; i < p_PCCParam.Length; i++)
            {
                if (p_PCCParam[i].ID == PCCID)
                {
                    PCCIndex = i;
                    break;
                }
            }

            if (PCCIndex == -1)
            {
                return 0;
            }

            double BPara = NativePCC(
                            p_PCCParam[PCCIndex].BSource,
                            p_PCCParam[PCCIndex].BTimeStart
                                + (
                                    p_PCCParam[PCCIndex].BTimeEnd
                                    - p_PCCParam[PCCIndex].BTimeStart
                                ) * GetPCCTime
                            );
            double CPara = NativePCC(
                            p_PCCParam[PCCIndex].CSource,
                            p_PCCParam[PCCIndex].CTimeStart
                                + (
                                    p_PCCParam[PCCIndex].CTimeEnd
                                    - p_PCCParam[PCCIndex].CTimeStart
                                ) * GetPCCTime
                            );
            double DPara = NativePCC(
                            p_PCCParam[PCCIndex].DSource,
                            p_PCCParam[PCCIndex].DTimeStart
                                + (
                                    p_PCCParam[PCCIndex].DTimeEnd
                                    - p_PCCParam[PCCIndex].DTimeStart
                                ) * GetPCCTime
                            );

            // Each source value becomes Shift + AmpLevel × raw and is then fitted by its own
            // limits and type. With shift 0.5, amp 2 and raw 0.4 this gives 1.3, which the Limit
            // type with bounds 0..1 clamps to 1.
            BPara = PCCMathI.Adjuster(
                        p_PCCParam[PCCIndex].BShift
                        + p_PCCParam[PCCIndex].BAmpLevel * BPara,
                        p_PCCParam[PCCIndex].BULimit,
                        p_PCCParam[PCCIndex].BLLimit,
                        p_PCCParam[PCCIndex].BAType);

            CPara = PCCMathI.Adjuster(
                        p_PCCParam[PCCIndex].CShift
                        + p_PCCParam[PCCIndex].CAmpLevel * CPara,
                        p_PCCParam[PCCIndex].CULimit,
                        p_PCCParam[PCCIndex].CLLimit,
                        p_PCCParam[PCCIndex].CAType);

            DPara = PCCMathI.Adjuster(
                        p_PCCParam[PCCIndex].DShift
                        + p_PCCParam[PCCIndex].DAmpLevel * DPara,
                        p_PCCParam[PCCIndex].DULimit,
                        p_PCCParam[PCCIndex].DLLimit,
                        p_PCCParam[PCCIndex].DAType);

            // The sine angle is in degrees and is interpolated from SineStart to SineEnd. With 0
            // to 360 and time 0.25 the angle is 90°, giving 1.
            double SinePara = Math.Sin(Math.PI * (p_PCCParam[PCCIndex].SineStart
                                            + (p_PCCParam[PCCIndex].SineEnd
                                            - p_PCCParam[PCCIndex].SineStart) * GetPCCTime) / 180);

            double APara;
            // In FM mode A is sampled at D's adjusted value clamped to 0..1 (type 0 is Limit),
            // instead of at its own time window. A therefore follows D rather than time, and this
            // is why D is computed before A.
            if (p_PCCParam[PCCIndex].FM)
            {
                double TempD = PCCMathI.Adjuster(
                                DPara,
                                1,
                                0,
                                0
                            );
                APara = NativePCC(
                            p_PCCParam[PCCIndex].ASource,
                            TempD
                        );

                APara = PCCMathI.Adjuster(
                            p_PCCParam[PCCIndex].AShift
                            + p_PCCParam[PCCIndex].AAmpLevel * APara,
                            p_PCCParam[PCCIndex].AULimit,
                            p_PCCParam[PCCIndex].ALLimit,
                            p_PCCParam[PCCIndex].AAType);
            }
            else
            {
                APara = NativePCC(
                            p_PCCParam[PCCIndex].ASource,
                            p_PCCParam[PCCIndex].ATimeStart
                                + (
                                    p_PCCParam[PCCIndex].ATimeEnd
                                    - p_PCCParam[PCCIndex].ATimeStart
                                ) * GetPCCTime
                            );

                APara = PCCMathI.Adjuster(
                            p_PCCParam[PCCIndex].AShift
                            + p_PCCParam[PCCIndex].AAmpLevel * APara,
                            p_PCCParam[PCCIndex].AULimit,
                            p_PCCParam[PCCIndex].ALLimit,
                            p_PCCParam[PCCIndex].AAType);
            }

            // Each stage takes a first and a second operand. The Amp flag multiplies them, the Add
            // flag then adds the second, and with both flags off the first passes through. The
            // chain runs I = sine with C, E = A with I, H = B with I, F = E with H, and G = F with
            // I. For example IAmp alone with sine 1 and C 0.5 gives I = 0.5.
            double IPara;
            if(p_PCCParam[PCCIndex].IAmp)
            {
                IPara = SinePara * CPara;
            }
            else
            {
                IPara = SinePara;
            }
            if(p_PCCParam[PCCIndex].IAdd)
            {
                IPara += CPara;
            }
            double EPara;
            if (p_PCCParam[PCCIndex].EAmp)
            {
                EPara = APara * IPara;
            }
            else
            {
                EPara = APara;
            }
            if (p_PCCParam[PCCIndex].EAdd)
            {
                EPara += IPara;
            }
            double HPara;
            if (p_PCCParam[PCCIndex].HAmp)
            {
                HPara = BPara * IPara;
            }
            else
            {
                HPara = BPara;
            }
            if (p_PCCParam[PCCIndex].HAdd)
            {
                HPara += IPara;
            }
            double FPara;
            if (p_PCCParam[PCCIndex].FAmp)
            {
                FPara = EPara * HPara;
            }
            else
            {
                FPara = EPara;
            }
            if (p_PCCParam[PCCIndex].FAdd)
            {
                FPara += HPara;
            }
            double GPara;
            if (p_PCCParam[PCCIndex].GAmp)
            {
                GPara = FPara * IPara;
            }
            else
            {
                GPara = FPara;
            }
            if (p_PCCParam[PCCIndex].GAdd)
            {
                GPara += IPara;
            }
            
            double ReturnPara;
            // C bias replaces the lower bound with CPara and D bias replaces the upper bound with
            // DPara. If the bounds cross or lie within 0.01 of each other, Adjuster returns their
            // midpoint or the upper bound instead of the fitted value.
            if (p_PCCParam[PCCIndex].AdjusterUseCBias && p_PCCParam[PCCIndex].AdjusterUseDBias)
            {
                ReturnPara = PCCMathI.Adjuster(GPara,
                                 DPara,
                                 CPara,
                                 p_PCCParam[PCCIndex].AdjusterType);
            }
            else if (p_PCCParam[PCCIndex].AdjusterUseCBias && !p_PCCParam[PCCIndex].AdjusterUseDBias)
            {
                ReturnPara = PCCMathI.Adjuster(GPara,
                                 p_PCCParam[PCCIndex].AdjusterULimit,
                                 CPara,
                                 p_PCCParam[PCCIndex].AdjusterType);
            }
            else if (!p_PCCParam[PCCIndex].AdjusterUseCBias && p_PCCParam[PCCIndex].AdjusterUseDBias)
            {
                ReturnPara = PCCMathI.Adjuster(GPara,
                                 DPara,
                                 p_PCCParam[PCCIndex].AdjusterLLimit,
                                 p_PCCParam[PCCIndex].AdjusterType);
            }
            else
            {
                ReturnPara = PCCMathI.Adjuster(GPara,
                                 p_PCCParam[PCCIndex].AdjusterULimit,
                                 p_PCCParam[PCCIndex].AdjusterLLimit,
                                 p_PCCParam[PCCIndex].AdjusterType);
            }
            
            return ReturnPara;
        }

        /// <summary>
        /// Built-in shapes over t. Line is t. LineD rises to 1 at 0.5 and falls back to 0 at 1.
        /// Step is 0 up to 0.5 and 1 after it. Curve2 and Curve3 are t² and t³. Curve2D and Curve3D
        /// are 0 at both ends and peak at 1 when t = 0.5. Curve2T and Curve3T pass 0, 0.5 and 1 at
        /// t = 0, 0.5 and 1.
        /// </summary>
        private double NativePCC(string GetPCCName, double GetPCCTime)
        {
            switch (GetPCCName)
            {
                case "Line":
                    return GetPCCTime;
                case "LineD":
                    if (GetPCCTime <= 0.5)
                    {
                        return GetPCCTime * 2;
                    }
                    else
                    {
                        return 2 - GetPCCTime * 2;
                    }
                case "Step":
                    if (GetPCCTime <= 0.5)
                    {
                        return 0;
                    }
                    else
                    {
                        return 1;
                    }
                case "Curve2":
                    return Math.Pow(GetPCCTime, 2);
                case "Curve2D":
                    return 1 - Math.Pow(1 - GetPCCTime * 2, 2);
                case "Curve2T":
                    if (GetPCCTime <= 0.5)
                    {
                        return 0.5 - 0.5 * Math.Pow(1 - GetPCCTime * 2, 2);
                    }
                    else
                    {
                        return 0.5 + 0.5 * Math.Pow(1 - GetPCCTime * 2, 2);
                    }
                case "Curve3":
                    return Math.Pow(GetPCCTime, 3);
                case "Curve3D":
                    if (GetPCCTime <= 0.5)
                    {
                        return 1 - Math.Pow(1 - GetPCCTime * 2, 3);
                    }
                    else
                    {
                        return 1 + Math.Pow(1 - GetPCCTime * 2, 3);
                    }
                case "Curve3T":
                    return 0.5 - 0.5 * Math.Pow(1 - GetPCCTime * 2, 3);
                // Any other name is looked up among the loaded sets and evaluated through
                // GetPCCLevel at the same time, so one set can use another as a source. An unknown
                // name yields 0.
                default:
                    if (p_PCCParam == null)
                    {
                        return 0;
                    }
                    else
                    {
                        for (int i = 0; i < p_PCCParam.Length; i++)
                        {
                            if (p_PCCParam[i].DataName == GetPCCName)
                            {
                                return GetPCCLevel(p_PCCParam[i].ID, GetPCCTime);
                            }
                        }
                        return 0;
                    }
            }
        }

        public int PCCCount
        {
            get
            {
                if (p_PCCParam == null)
                {
                    return 0;
                }
                else
                {
                    return p_PCCParam.Length;
                }
            }
        }

        /// <summary>
        /// Turns a position in load order into that set's ID, returning -1 when nothing is loaded
        /// or the index is out of range.
        /// </summary>
        public int GetPCCID(int PCCNum)
        {
            if (p_PCCParam == null)
            {
                return -1;
            }
            else
            {
                if (PCCNum < 0)
                {
                    return -1;
                }
                else if (PCCNum >= p_PCCParam.Length)
                {
                    return -1;
                }
                else
                {
                    return p_PCCParam[PCCNum].ID;
                }
            }
        }

        /// <summary>
        /// A missing ID returns a new PCCInfo with no fields set, not null.
        /// </summary>
        public PCCInfo GetPCCInfo(int PCCID)
        {
            if (p_PCCParam == null)
            {
                return new PCCInfo();
            }
            else
            {
                for (int i = 0; i < p_PCCParam.Length; i++)
                {
                    if (p_PCCParam[i].ID == PCCID)
                    {
                        return new PCCInfo
                        {
                            ID = PCCID,
                            Name = p_PCCParam[i].DataName
                        };
                    }
                }
                return new PCCInfo();
            }
        }

        /// <summary>
        /// Null until the first successful load; the order is load order, which GetPCCIndex and
        /// GetPCCID indices refer to.
        /// </summary>
        private PCCData[] p_PCCParam;

        private NextMIDI110.IDKey pcckey = new NextMIDI110.IDKey();

        class PCCMathI
        {
            /// <summary>
            /// Bounds within 0.01 return UpperLimit, and a lower bound above the upper returns
            /// their midpoint; this also keeps the range wide enough for the loops below to move.
            /// With bounds 0..1, Limit clamps, so 1.3 becomes 1. Turn reflects off the bounds: 1.3
            /// becomes 0.7, and 2.6 becomes -0.6 and then 0.6. Remainder wraps by the range width:
            /// 1.3 becomes 0.3 and -0.4 becomes 0.6. Each loop pass moves one range width, so
            /// far-off values take many passes. Unknown types return the value unchanged.
            /// </summary>
            public static double Adjuster(double SourceParam,
                double UpperLimit, double LowerLimit, int AdjusterType)
            {
                if (Math.Abs(UpperLimit - LowerLimit) <= 0.01)
                {
                    return UpperLimit;
                }
                else if (LowerLimit > UpperLimit)
                {
                    return (UpperLimit + LowerLimit) / 2;
                }
                else if (AdjusterType == AdjusterTypeFlag.ATFLimit)
                {
                    if (UpperLimit < SourceParam)
                    {
                        return UpperLimit;
                    }
                    else if (LowerLimit > SourceParam)
                    {
                        return LowerLimit;
                    }
                    else
                    {
                        return SourceParam;
                    }
                }
                else if (AdjusterType == AdjusterTypeFlag.ATFTurn)
                {
                    while (true)
                    {
                        if (SourceParam > UpperLimit)
                        {
                            SourceParam = UpperLimit * 2 - SourceParam;
                        }
                        else if (SourceParam < LowerLimit)
                        {
                            SourceParam = LowerLimit * 2 - SourceParam;
                        }
                        else
                        {
                            break;
                        }
                    }
                    return SourceParam;
                }
                else if (AdjusterType == AdjusterTypeFlag.ATFRemainder)
                {
                    while (true)
                    {
                        if (SourceParam > UpperLimit)
                        {
                            SourceParam -= (UpperLimit - LowerLimit);
                        }
                        else if (SourceParam < LowerLimit)
                        {
                            SourceParam += (UpperLimit - LowerLimit);
                        }
                        else
                        {
                            break;
                        }
                    }
                    return SourceParam;
                }
                else
                {
                    return SourceParam;
                }
            }

            /// <summary>
            /// Positions in FlagNames match the ATF constants, and FlagCount equals their number.
            /// </summary>
            public class AdjusterTypeFlag
            {
                public static string[] FlagNames =
                    new string[]{
                        "Limit",
                        "Turn",
                        "Remainder"
                    };

                public const int ATFLimit = 0;
                public const int ATFTurn = 1;
                public const int ATFRemainder = 2;

                public const int FlagCount = 3;
            }

        }
    }
}
