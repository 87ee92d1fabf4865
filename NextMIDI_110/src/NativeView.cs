/*
 * Shows a list of MIDI data items, one 16-pixel row each, split into time, data and two parameter
 * columns, with a text box laid over the cursor cell for in-place editing. The collaborators are
 * injected through the Slot properties, and the rows are set through Data. Mouse and key handlers
 * move the cursor row (NCursorPos) and the edited column (NEditData), and both setters reposition
 * the text box through SetTextPosition. Enter writes the text back into each selected row and
 * records one undo state. Selection is shared through DataSelect, so its change event moves this
 * cursor too. While playing, painting pages the scroll bar so the play position stays visible.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using NextMIDI110;
using NextMIDI110.DataElement;
using NextMIDI_110.Data;

namespace NextMIDI_110
{
	/// <summary>
	/// Every row is 16 pixels high, and all row-from-pixel and pixel-from-row arithmetic in this
	/// class relies on that.
	/// </summary>
	public class NativeView : UserControl
	{
		//Resource
		private TickManager p_TickManager;
		private DataSelect p_DataSelect;
		private DataManager p_DataManager;
		private MIDIData p_MIDIData;
		private MIDIPlay p_MIDIPlay;
		private UndoManager p_UndoManager;

		/// <summary>
		/// Identifies this view when asking DataSelect for its track, its cursor tick and where to
		/// paste.
		/// </summary>
		private int p_WSyncID;

		//field
		private const int NDataX = 80;
		/// <summary>
		/// Left pixel edges of the two parameter columns; painting, hit testing and text-box sizing
		/// all use the same boundaries.
		/// </summary>
		private const int NParamX1 = 180;
		private const int NParamX2 = 220;

		/// <summary>
		/// Rows in display order; the array index is the row number that NCursorPos and NShowY
		/// refer to.
		/// </summary>
		private NextMIDIData[] p_Data;
		/// <summary>
		/// Index of the first visible row, kept equal to the scroll bar value.
		/// </summary>
		private int p_NShowY;
		private int NTimeX;
		private NEditDataFlags p_NEditData;
		/// <summary>
		/// Column under edit; CommandLeft and CommandRight step through it in this order.
		/// </summary>
		private enum NEditDataFlags : int
		{
			Time = 0,
			Data = 1,
			Param1 = 2,
			Param2 = 3
		}
		/// <summary>
		/// Backing field of NCursorPos, whose setter clamps it into the row range.
		/// </summary>
		private int p_NCursorPos;
		/// <summary>
		/// Row last handled during a drag, so MouseMove does nothing until the pointer reaches a
		/// new row.
		/// </summary>
		private int NLastHeight;
		/// <summary>
		/// Whether the edit box is active: set by any key press, cleared by Escape or after Enter.
		/// </summary>
		private bool p_TextValid;
		private int tLastCursor;

		/// <summary>
		/// Matches "measure:tick" text such as "12:240" (measure 12, tick 240); it is not anchored,
		/// so a match anywhere in the text counts.
		/// </summary>
		private Regex rTime = 
			new Regex(@"(?<measure>[0-9]+)[:](?<tick>[0-9]+)", RegexOptions.Compiled);
		#region "描画用"

		private System.Drawing.Brush selectdata =
			new System.Drawing.SolidBrush(System.Drawing.Color.SkyBlue);
		private System.Drawing.SolidBrush backline =
			new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(248, 248, 248));
		private System.Drawing.Pen verline =
			new System.Drawing.Pen(System.Drawing.Color.FromArgb(192, 192, 255));
		private System.Drawing.Pen horline =
			new System.Drawing.Pen(System.Drawing.Color.FromArgb(224, 224, 255));
		private System.Drawing.Brush selhor =
			new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(128, 128, 255));

		#endregion

		#region "UI_Edited"

		private VScrollBar vsbNative;
		private System.Windows.Forms.ContextMenuStrip ctmNative;
		private NextMIDIMenu nmmCut;
		private NextMIDIMenu nmmCopy;
		private NextMIDIMenu nmmPaste;
		private NextMIDIMenu nmmDelete;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
		private NativeDataMenu nmmData;
		private System.Windows.Forms.Timer tmrText;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
		private NextMIDIMenu nmmChangeSyncID;
		private ProcessTextBox txtNative;
		private System.Windows.Forms.PictureBox picNative;

		private System.ComponentModel.IContainer components;
		#endregion

		/// <summary>
		/// Registers exactly the key combinations that txtNative_KeyPreview dispatches on with the
		/// text box's PreviewList.
		/// </summary>
		public NativeView()
		{
			InitializeComponent();
			txtNative.PreviewList.AddRange(new Keys[]
			{
				Keys.Left,
				Keys.Down,
				Keys.Up,
				Keys.Right,
				Keys.Return,
				Keys.Down | Keys.Shift,
				Keys.Up | Keys.Shift,
				Keys.Escape
			});
		}

		/// <summary>
		/// Moves the cursor to the row whose ID equals the first selected item; the loop does not
		/// stop early, so the last matching row wins, and a selection with no matching row leaves
		/// the cursor where it was.
		/// </summary>
		private void DataSelect_SelectedDataChanged(object sender, EventArgs e)
		{
			if (p_Data == null) return;

			NextMIDIData[] SelectData =	p_DataSelect.GetSelectedData();
			if (SelectData == null) return;
			if (SelectData.Length == 0) return;

			for (int i = 0; i < p_Data.Length; i++)
			{
				if (SelectData[0].ID == p_Data[i].ID)
				{
					NCursorPos = i;
				}
			}
			picNative.Refresh();
		}
		/// <summary>
		/// Rebuilds the data-creation submenu from scratch whenever the data tree changes.
		/// </summary>
		private void DataTree_Changed(object sender, EventArgs e)
		{
			Tree tree = (Tree)sender;
			nmmData.DropDownItems.Clear();
			AddMenu(nmmData, tree.RootNode);
		}

		/// <summary>
		/// Turns a node and its children, recursively, into nested menu items that each call
		/// DataMenu_Clicked. Null children are skipped. A node that is not a DataNode throws on the
		/// cast, and the empty catch leaves that item untouched without children.
		/// </summary>
		private void AddMenu(NativeDataMenu menu, Node node)
		{
			try
			{
				DataNode d = (DataNode)node;
				menu.AttachNode = d;
				menu.Text = d.ViewName;
				menu.Click += new EventHandler(DataMenu_Clicked);

				Node[] items = d.Items;
				if (items != null)
				{
					NativeDataMenu[] ndata = new NativeDataMenu[items.Length];
					for (int i = 0; i < items.Length; i++)
					{
						if (items[i] != null)
						{
							ndata[i] = new NativeDataMenu();
							AddMenu(ndata[i], items[i]);
							menu.DropDownItems.Add(ndata[i]);
						}
					}
				}
			}
			catch{	}
		}

		/// <summary>
		/// Builds the data submenu from the current manager's tree; each guard is checked in turn,
		/// so a missing manager, tree or root just leaves the menu empty.
		/// </summary>
		public void InitSetting()
		{
			nmmData.DropDownItems.Clear();
			if (p_DataManager != null && p_DataManager.DataTree != null && p_DataManager.DataTree.RootNode != null)
			{
				AddMenu(nmmData, p_DataManager.DataTree.RootNode);
			}
		}

		/// <summary>
		/// Selects DataCount consecutive rows starting at the cursor. A negative count clears the
		/// selection, and a count of zero selects an empty array.
		/// </summary>
		private void SelectCursorPosData(int DataCount)
		{
			if (p_DataSelect == null)
			{
				return;
			}
			if (p_Data			== null)
			{
				return;
			}
			if (DataCount		< 0)
			{
				p_DataSelect.SetSelectedData(null);
				return;
			}
			if (NCursorPos		< 0)
			{
				return;
			}
			// Example: with 10 rows, cursor 8 and count 5, 8+5-1 = 12 is past the end, so the
			// count becomes 2 and rows 8 and 9 are selected.
			if (NCursorPos + DataCount - 1
				>= p_Data.Length)
			{
				// データ選択範囲がはみ出しているとき、
				// 残りの中から選択する
				DataCount = p_Data.Length - NCursorPos;
			}

			NextMIDIData[] SelectedData = new NextMIDIData[DataCount];

			for (int i = 0; i < DataCount; i++)
			{
				SelectedData[i] = p_Data[NCursorPos + i];
			}

			p_DataSelect.SetSelectedData(SelectedData);

		}

		// 再描画
		public void ReDraw() {
			picNative.Refresh();
		}

		#region "メニュー"
		/// <summary>
		/// Creates a new item of the clicked menu's node type, places it on this view's track at
		/// this view's cursor tick, inserts it, and records an undo state named after the node. All
		/// four collaborators are required.
		/// </summary>
		private void DataMenu_Clicked(object sender, EventArgs e)
		{
			if (p_MIDIData		== null)
			{
				return;
			}
			if (p_DataManager	== null)
			{
				return;
			}
			if (p_DataSelect	== null)
			{
				return;
			}
			if (p_UndoManager	== null)
			{
				return;
			}

			try
			{
				if (((NativeDataMenu)sender).AttachNode == null)
				{
					return;
				}
				NextMIDIData NewData = ((NativeDataMenu)sender).AttachNode.CreateInstance();
				if (NewData == null)			return;

				NewData.BaseTrackID	= p_DataSelect.GetViewTrackID(WSyncID);
				NewData.Tick		= p_DataSelect.GetCursorTick(WSyncID);

				p_MIDIData.Insert(NewData);

				p_UndoManager.CreateState(
					"作成 [ " + ((NativeDataMenu)sender).AttachNode.ViewName + " ]");
			}
			catch{}
		}

		#endregion

		/// <summary>
		/// Passes a double click on to the item under the cursor, after bounds and null checks.
		/// </summary>
		private void picNative_DoubleClick(object sender, EventArgs e)
		{
			//アタッチされているMIDIDataをWClickEvent
			if (p_Data			== null) return;
			if (p_Data.Length	<= NCursorPos) return;
			if (NCursorPos		< 0) return;
			if (p_Data[NCursorPos] == null) return;


			p_Data[NCursorPos].DoubleClick();
		}

		/// <summary>
		/// Maps the click to a row and a column. For example, y = 37 with NShowY 5 gives row
		/// 37/16+5 = 7. Columns are tested from the right, so the first boundary the x position
		/// passes wins.
		/// </summary>
		private void picNative_MouseDown(object sender, MouseEventArgs e)
		{
			if (p_Data == null) return;

			if (e.Button == MouseButtons.Left)
			{
				// Stores the previous cursor row so that the first drag onto a different row still
				// extends the selection.
				NLastHeight		= NCursorPos;
				NCursorPos		= e.Y / 16 + NShowY;
				SelectCursorPosData(1);
			
				if (e.X >= NParamX2)
				{
					NEditData = NEditDataFlags.Param2;
				}
				else if (e.X >= NParamX1)
				{
					NEditData = NEditDataFlags.Param1;
				}
				else if (e.X >= NDataX)
				{
					NEditData = NEditDataFlags.Data;
				}
				else if (e.X >= NTimeX)
				{
					NEditData = NEditDataFlags.Time;
				}

			}

			// Focus goes to the text box for any button, so the next keys reach
			// txtNative_KeyPreview.
			txtNative.Focus();
		}

		/// <summary>
		/// Dragging with the left button selects from the cursor row down to the row under the
		/// pointer. For example, cursor 7 and pointer row 10 give a count of 4. Dragging above the
		/// cursor gives a count of zero or less, which empties or clears the selection.
		/// </summary>
		private void picNative_MouseMove(object sender, MouseEventArgs e)
		{
			if(p_Data == null) return;

			if (NLastHeight == e.Y / 16 + NShowY) return;

			if (e.Button == MouseButtons.Left)
			{
				int Height = e.Y / 16 + NShowY;
				int Count = Height - NCursorPos + 1;

				NLastHeight = Height;

				SelectCursorPosData(Count);
			}
		}

		/// <summary>
		/// Draws the stripes and grid first, so an empty view still shows rows. It then returns
		/// early when data or any needed collaborator is missing.
		/// </summary>
		private void picNative_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			System.Drawing.Font f = this.Font;
			int i;
			for (i = 0; i < picNative.Height / 16 + 1; i++)
			{
				if (i % 2 == 1)
				{
					e.Graphics.FillRectangle(backline,									0,                 i * 16,                      picNative.Width, 16);
				}
				e.Graphics.DrawLine(horline,											0,                 i * 16,                      picNative.Width,              i * 16);
			}
			e.Graphics.DrawLine(verline,											NDataX,            0,                           NDataX,                       picNative.Height);
			e.Graphics.DrawLine(verline,											NParamX1,          0,                           NParamX1,                     picNative.Height);
			e.Graphics.DrawLine(verline,											NParamX2,          0,                           NParamX2,                     picNative.Height);

			if (p_Data == null) return;

			// Works on a shallow copy of the array so the loop below sees a fixed set of rows even
			// if Data is replaced during painting.
			NextMIDIData[] data = (NextMIDIData[])p_Data.Clone();

			int LastTick = 0;
			int hp = 0;

			if (data == null) return;
			if (data.Length == 0) return;
			if (p_TickManager == null) return;
			if (p_DataSelect == null) return;
			if (p_MIDIPlay == null) return;

			System.Drawing.StringFormat sf = new System.Drawing.StringFormat(System.Drawing.StringFormatFlags.DirectionRightToLeft);
			NextMIDIData[] AllSelectedData = p_DataSelect.GetSelectedData();

			// wx is the width of one digit ("0000" minus "000"), and wz is the padding left over
			// when four digits are measured. Example: 30 and 24 pixels give wx = 6 and wz = 6.
			// These values right-align the time text against NDataX.
			int w4 = (int)e.Graphics.MeasureString("0000", f).Width;
			int w3 = (int)e.Graphics.MeasureString("000", f).Width;
			int hx = (int)e.Graphics.MeasureString(":", f).Width;
			int wx = w4 - w3;
			int wz = w4 - wx * 4;

			SequentialTime LastPrevST = default(SequentialTime);
			int lim = 0;

			// Runs only during playback. Setting vsbNative.Value fires vsbNative_ValueChanged,
			// which updates NShowY, so each pass re-reads hp. If the first visible row is past the
			// end, the view jumps to the last page. If the play tick is before the first visible
			// row, it pages up. If it is after the last visible row, it pages down, clamped to the
			// last page. The loop stops once the play tick is in view or no further scrolling is
			// possible.
			while (true)
			{
				hp = NShowY;
				// lim is one past the last row drawn: the visible rows plus one partial row,
				// capped at the data length.
				lim = System.Math.Min(hp + picNative.Height / 16 + 1, data.Length);
				int ShowLine = picNative.Height / 16;

				if (!p_MIDIPlay.Playing) break;
				if (ShowLine <= 0) break;

				if (data.Length <= hp)
				{
					if (vsbNative.Value <= 0) break;
					if (data.Length >= ShowLine)
					{
						vsbNative.Value = data.Length - ShowLine;
					}
					else
					{
						vsbNative.Value = 0;
					}
				}
				else if (p_MIDIPlay.PlayTick < data[hp].Tick)
				{
					if (vsbNative.Value <= 0) break;
					if (vsbNative.Value >= ShowLine)
					{
						vsbNative.Value -= ShowLine;
					}
					else
					{
						vsbNative.Value = 0;
					}
				}
				else if (p_MIDIPlay.PlayTick > data[lim-1].Tick)
				{
					if (vsbNative.Value < data.Length - ShowLine * 2)
					{
						vsbNative.Value += ShowLine;
					}
					else
					{
						if (vsbNative.Value >= data.Length - ShowLine) break;
						vsbNative.Value = data.Length - ShowLine;
					}
				}
				else
				{
					break;
				}
			}

			for (i = hp; i < lim; i++)
			{
				if (data[i] != null)
				{
					int y = i - hp;

					// Each row's displayed time is built step by step: the previous row's measure
					// and tick plus the tick difference, normalized by MTimeAdjust. The first
					// drawn row starts from measure 0 and LastTick 0, so its value comes from its
					// absolute tick.
					SequentialTime prevST = p_TickManager.MTimeAdjust(LastPrevST.Measure, data[i].Tick - LastTick + LastPrevST.Tick, 0);

					// A row counts as selected when its ID matches any selected item, not by
					// reference.
					bool DataSelected = false;
					if (AllSelectedData != null)
					{
						for (int j = 0; j < AllSelectedData.Length; j++)
						{
							if (AllSelectedData[j] != null &&
								data[i].ID == AllSelectedData[j].ID)
							{
								DataSelected = true;
							}
						}
					}

					// Multi-field rows fill each column separately with 1-pixel gaps so the grid
					// lines stay visible, then frame the edited column on the cursor row.
					if(!data[i].SingleInput)
					{
						if (DataSelected)
						{
							e.Graphics.FillRectangle(selectdata, 0, y * 16 + 1, NTimeX, 15);
							e.Graphics.FillRectangle(selectdata, NTimeX + 1, y * 16 + 1, NDataX - NTimeX - 1, 15);
							e.Graphics.FillRectangle(selectdata, NDataX + 1, y * 16 + 1, NParamX1 - NDataX - 1, 15);
							e.Graphics.FillRectangle(selectdata, NParamX1 + 1, y * 16 + 1, NParamX2 - NParamX1 - 1, 15);
							e.Graphics.FillRectangle(selectdata, NParamX2 + 1, y * 16 + 1, picNative.Width - NParamX2 - 1, 15);
							if (i == NCursorPos)
							{
								switch (NEditData)
								{
									case NEditDataFlags.Time:
										e.Graphics.DrawRectangle(System.Drawing.Pens.Black, NTimeX, y * 16, NDataX - NTimeX, 16);
										break;
									case NEditDataFlags.Data:
										e.Graphics.DrawRectangle(System.Drawing.Pens.Black, NDataX, y * 16, NParamX1 - NDataX, 16);
										break;
									case NEditDataFlags.Param1:
										e.Graphics.DrawRectangle(System.Drawing.Pens.Black, NParamX1, y * 16, NParamX2 - NParamX1, 16);
										break;
									case NEditDataFlags.Param2:
										e.Graphics.DrawRectangle(System.Drawing.Pens.Black, NParamX2, y * 16, picNative.Width - NParamX2, 16);
										break;
								}

							}
						}
					}
					else
					{
						// Single-field rows paint over the column dividers with the stripe colour,
						// so one field spans the data and both parameter columns.
						if (i % 2 == 0)
						{
							e.Graphics.FillRectangle(System.Drawing.Brushes.White, NDataX + 2, y * 16 + 1, picNative.Width - 50, 15);
						}
						else
						{
							e.Graphics.FillRectangle(backline, NDataX + 2, y * 16 + 1, picNative.Width - 50, 15);
						}
						
						if (DataSelected)
						{
							e.Graphics.FillRectangle(selectdata, 0, y * 16 + 1, NTimeX, 15);
							e.Graphics.FillRectangle(selectdata, NTimeX + 1, y * 16 + 1, NDataX - NTimeX - 1, 15);
							e.Graphics.FillRectangle(selectdata, NDataX + 1, y * 16 + 1, picNative.Width - NDataX - 1, 15);
							if (i == NCursorPos)
							{
								switch (NEditData)
								{
									case NEditDataFlags.Time:
										e.Graphics.DrawRectangle(System.Drawing.Pens.Black, NTimeX, y * 16, NDataX - NTimeX, 16);
										break;
									default:
										e.Graphics.DrawRectangle(System.Drawing.Pens.Black, NDataX, y * 16, picNative.Width - NDataX, 16);
										break;
								}

							}

						}

					}
					System.Drawing.Brush ctBrush;
					

					ctBrush = System.Drawing.Brushes.Blue;

					// The play line goes between the previous row and this one when the play tick
					// lies strictly between their ticks. Example: LastTick 0, row tick 480, play
					// tick 240 and y = 3 give 32 + 240*16/480 = 40.
					if (LastTick < p_MIDIPlay.PlayTick && data[i].Tick > p_MIDIPlay.PlayTick)
					{
						int tick = (y * 16 - 16) + (p_MIDIPlay.PlayTick - LastTick)
							* 16 / (data[i].Tick - LastTick);

						e.Graphics.DrawLine(verline, 0, tick, picNative.Width, tick);

						tLastCursor = tick;
					}

					// The digit count of the measure shifts it left so it ends just before the
					// colon. The tick area always reserves four digit widths.
					int Digit = 0;

					if (prevST.Measure < 10)
					{
						Digit = 1;
					}
					else if (prevST.Measure < 100)
					{
						Digit = 2;
					}
					else
					{
						Digit = 3;
					}

					e.Graphics.DrawString(prevST.Measure.ToString(), f, ctBrush,												NDataX - w4 - hx - Digit * wx - wz, y * 16 + 3);
					e.Graphics.DrawString(":", f, ctBrush,																							NDataX - w4 - wx - wz,			  y * 16 + 3);
					// The tick is right-aligned at NDataX by its own digit count; values of 10000
					// or more still count as four digits.
					if (prevST.Tick < 10)
					{
						Digit = 1;
					}
					else if (prevST.Tick < 100)
					{
						Digit = 2;
					}
					else if (prevST.Tick < 1000)
					{
						Digit = 3;
					}
					else
					{
						Digit = 4;
					}
					e.Graphics.DrawString(prevST.Tick.ToString(), f, ctBrush,																		NDataX - Digit * wx - wz,		  y * 16 + 3);

					// Null or empty fields are not drawn, so that cell keeps its background.
					if (!data[i].SingleInput)
					{
						string f1 = data[i].Field1;
						string f2 = data[i].Field2;
						string f3 = data[i].Field3;


						if (f1 != null && f1 != "") e.Graphics.DrawString(f1, f, ctBrush,																NDataX + 2, y * 16 + 3);
						if (f2 != null && f2 != "") e.Graphics.DrawString(f2, f, ctBrush,																NParamX1 + 2, y * 16 + 3);
						if (f3 != null && f3 != "") e.Graphics.DrawString(f3, f, ctBrush,																NParamX2 + 2, y * 16 + 3);
					}
					else
					{
						e.Graphics.DrawString(data[i].SingleField, f, ctBrush,																			NDataX + 2, y * 16 + 3);
					}

					// Carried forward so the next row's time is computed relative to this one.
					LastTick = data[i].Tick;
					LastPrevST = prevST;
				}
			}
		}

		private void picNative_Resize(object sender, System.EventArgs e)
		{
			// One page equals the number of whole visible rows; the Data setter uses this to clamp
			// the scroll position.
			vsbNative.LargeChange = picNative.Height / 16;
			picNative.Refresh();

		}

		#region "編集部"
		/// <summary>
		/// Keeps NShowY in step with the scroll bar and moves an active edit box so it stays on the
		/// cursor row.
		/// </summary>
		private void vsbNative_ValueChanged(object sender, System.EventArgs e)
		{
			NShowY = vsbNative.Value;
			picNative.Refresh();

			if (TextValid && OnValidData)
			{
				txtNative.Top = (NCursorPos - NShowY) * 16 + 3;
			}

		}

		private void txtNative_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Any key press in the box activates editing; the TextValid setter then moves the box
			// onto the cell.
			TextValid = true;
		}

		private void txtNative_KeyPreview(object sender, PreviewKeyDownEventArgs e)
		{
			if (p_DataSelect == null) return;

			switch (e.KeyData)
			{
				case Keys.Left:
					CommandLeft();
					break;
				case Keys.Right:
					CommandRight();
					break;
				case Keys.Up:
					CommandUp();
					break;
				case Keys.Down:
					CommandDown();
					break;
				// Shift+Up shrinks the selection by one row but never below one; Shift+Down grows
				// it by one, clipped at the last row by SelectCursorPosData.
				case Keys.Up | Keys.Shift:
					if (p_DataSelect.GetSelectedDataCount() > 1)
					{
						SelectCursorPosData(p_DataSelect.GetSelectedDataCount() - 1);
					}
					break;
				case Keys.Down | Keys.Shift:
					SelectCursorPosData(p_DataSelect.GetSelectedDataCount() + 1);
					break;
				case Keys.Return:
					CommandReturn();
					break;
				case Keys.Escape:
					TextValid = false;
					break;
			}
		}

		/// <summary>
		/// Moves the edited column one step left and stays at Time. On a single-input row it jumps
		/// straight to Time, because that row has only two cells.
		/// </summary>
		private void CommandLeft()
		{
			if (p_Data == null) return;
			if (NCursorPos < 0) return;
			if (NCursorPos >= p_Data.Length) return;
			if (p_Data[NCursorPos] == null) return;

			if (p_Data[NCursorPos].SingleInput)
			{
				NEditData = NEditDataFlags.Time;
			}
			else
			{
				switch (NEditData)
				{
					case NEditDataFlags.Data :
						NEditData = NEditDataFlags.Time;
						break;
					case NEditDataFlags.Param1 :
						NEditData = NEditDataFlags.Data;
						break;
					case NEditDataFlags.Param2 :
						NEditData = NEditDataFlags.Param1;
						break;
				}
			}
			picNative.Refresh();
			AdjustText();
		}

		/// <summary>
		/// Moves the edited column one step right and stays at Param2. On a single-input row it
		/// jumps to Param2, which with Data and Param1 all mean the single field.
		/// </summary>
		private void CommandRight()
		{
			if (p_Data == null) return;
			if (NCursorPos < 0) return;
			if (NCursorPos >= p_Data.Length) return;
			if (p_Data[NCursorPos] == null) return;

			if (p_Data[NCursorPos].SingleInput)
			{
				NEditData = NEditDataFlags.Param2;
			}
			else
			{
				switch (NEditData)
				{
					case NEditDataFlags.Time:
						NEditData = NEditDataFlags.Data;
						break;
					case NEditDataFlags.Data:
						NEditData = NEditDataFlags.Param1;
						break;
					case NEditDataFlags.Param1:
						NEditData = NEditDataFlags.Param2;
						break;
				}
			}
			picNative.Refresh();
			AdjustText();
		}

		// 上に移動
		private void CommandUp()
		{
			// Moves up one row and collapses the selection to that row.
			if (NCursorPos > 0)
			{
				NCursorPos -= 1;
			}
			SelectCursorPosData(1);
			AdjustText();
		}

		// 下に移動
		private void CommandDown()
		{
			// Jumps past the whole current selection. For example, cursor 4 with 3 rows selected
			// goes to 7. If that is past the end, the cursor clamps to the last row.
			if (p_Data == null) return;

			if (NCursorPos + p_DataSelect.GetSelectedDataCount() < p_Data.Length)
			{
				NCursorPos += p_DataSelect.GetSelectedDataCount();
			}
			else
			{
				NCursorPos = p_Data.Length - 1;
			}
			SelectCursorPosData(1);
			AdjustText();
		}

		// Enter
		private void CommandReturn()
		{
			// Commits the text to every selected row starting at the cursor, but only when editing
			// is active and the edited cell is editable.
			if (p_Data == null)				return;
			if (p_DataSelect == null)		return;
			if (p_TickManager == null)		return;
			if (p_UndoManager == null)		return;

			if (TextValid && OnValidData)
			{
				string text = this.txtNative.Text;
				CalcEx calcobj = new CalcEx();
				// CalcEx receives each row's position within the selection and the selection size
				// along with the expression.
				for (int i = 0; i < p_DataSelect.GetSelectedDataCount(); i++)
				{
					int dataindex = this.NCursorPos + i;
					if (dataindex < 0)
					{
						dataindex = 0;
					}
					else if (dataindex >= p_Data.Length)
					{
						break;
					}
					string f = text;
					// Time accepts absolute "measure:tick" text through rTime and MTimeToTickSum.
					// It also accepts relative "+n" or "-n" text, appended to the current tick:
					// tick 960 and "+120" evaluate "960+120". Any parse or evaluation failure is
					// swallowed, leaving the tick unchanged.
					if (this.NEditData == NEditDataFlags.Time)
					{
						// 絶対時間
						if (rTime.IsMatch(text))
						{
							try
							{
								Match m = this.rTime.Match(text);
								p_Data[dataindex].Tick =
									p_TickManager.MTimeToTickSum(
										Convert.ToInt32(m.Groups["measure"].Value),
										Convert.ToInt32(m.Groups["tick"].Value));
							}
							catch{}
						}
						// 相対時間
						if (text.StartsWith("+") || text.StartsWith("-"))
						{
							try
							{
								p_Data[dataindex].Tick =
									Convert.ToInt32(calcobj.Calc(
										p_Data[dataindex].Tick.ToString() + text,
										i,
										p_DataSelect.GetSelectedDataCount(),
										p_Data[dataindex].Tick.ToString()));
							}
							catch{}
						}
					}
					// シングル入力
					else if (p_Data[dataindex].SingleInput)
					{
						p_Data[dataindex].SingleField = text;
					}
					// 通常入力
					else
					{
						switch (this.NEditData)
						{
							case NEditDataFlags.Data:
								// For calculated fields, text that starts with an operator is
								// appended to the current value: "64" and "+2" give "64+2". Other
								// text is evaluated as typed. Fields that are not calculated store
								// the raw text.
								if (p_Data[dataindex].Field1_NeedCalc)
								{
									if (text.StartsWith("+") || text.StartsWith("-") || text.StartsWith("*") || text.StartsWith("/"))
									{
										f = p_Data[dataindex].Field1 + text;
									}
									else
									{
										f = text;
									}
									f = calcobj.Calc(
										f,
										i,
										p_DataSelect.GetSelectedDataCount(),
										p_Data[dataindex].Field1.ToString());
								}
								p_Data[dataindex].Field1 = f;
								break;
							case NEditDataFlags.Param1:
								if (p_Data[dataindex].Field2_NeedCalc)
								{
									if (text.StartsWith("+") || text.StartsWith("-") || text.StartsWith("*") || text.StartsWith("/"))
									{
										f = p_Data[dataindex].Field2 + text;
									}
									else
									{
										f = text;
									}
									f = calcobj.Calc(
										f,
										i,
										p_DataSelect.GetSelectedDataCount(),
										p_Data[dataindex].Field2.ToString());
								}
								p_Data[dataindex].Field2 = f;
								break;
							case NEditDataFlags.Param2:
								if (p_Data[dataindex].Field3_NeedCalc)
								{
									if (text.StartsWith("+") || text.StartsWith("-") || text.StartsWith("*") || text.StartsWith("/"))
									{
										f = p_Data[dataindex].Field3 + text;
									}
									else
									{
										f = text;
									}
									f = calcobj.Calc(
										f,
										i,
										p_DataSelect.GetSelectedDataCount(),
										p_Data[dataindex].Field3.ToString());
								}
								p_Data[dataindex].Field3 = f;
								break;
						}
					}
				}

				// One undo state covers the whole batch, however many rows were changed.
				p_UndoManager.CreateState("入力 [ " + text + " ]");
			}
			// Deactivates the box; with a single row selected the cursor then advances to the next
			// row, ready for the next entry.
			TextValid = false;
			if (p_DataSelect.GetSelectedDataCount() == 1)
			{
				CommandDown();
			}
		}

		/// <summary>
		/// Sizes the box to the edited cell, or to the full single field for single-input rows
		/// outside Time. Its top follows the row: row 12 with NShowY 10 gives 2*16+3 = 35. When not
		/// editing, the box is parked at y = -32, above the visible area.
		/// </summary>
		private void SetTextPosition()
		{
			if (OnValidData && TextValid)
			{
				int left_margin = 2;

				bool singleData = false;

				if (p_Data == null) return;
				if (p_Data.Length <= NCursorPos) return;

				if (NEditData != NEditDataFlags.Time && p_Data[NCursorPos].SingleInput)
				{
					singleData = true;
				}

				if (!singleData)
				{
					switch (NEditData)
					{
						case NEditDataFlags.Time:
							txtNative.Width = NDataX - NTimeX - left_margin;
							txtNative.Left = NTimeX + left_margin;
							txtNative.Anchor = AnchorStyles.Top | AnchorStyles.Left;
							break;
						case NEditDataFlags.Data:
							txtNative.Width = NParamX1 - NDataX - left_margin;
							txtNative.Left = NDataX + left_margin;
							txtNative.Anchor = AnchorStyles.Top | AnchorStyles.Left;
							break;
						case NEditDataFlags.Param1:
							txtNative.Width = NParamX2 - NParamX1 - left_margin;
							txtNative.Left = NParamX1 + left_margin;
							txtNative.Anchor = AnchorStyles.Top | AnchorStyles.Left;
							break;
						case NEditDataFlags.Param2:
							txtNative.Width = picNative.Width - NParamX2 - left_margin;
							txtNative.Left = NParamX2 + left_margin;
							txtNative.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
							break;
						default: break;
					}
				}
				else
				{
					txtNative.Width = picNative.Width - NDataX - left_margin;
					txtNative.Left = NDataX + left_margin;
					txtNative.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
				}

				txtNative.Top = (NCursorPos - NShowY) * 16 + 3;
			}
			else
			{
				txtNative.Top = -32;
			}
			picNative.Refresh();
		}

		/// <summary>
		/// Loads the edited cell's current value into the box. Time is shown as "measure:tick", the
		/// same form rTime parses. The timer then selects the text shortly afterwards.
		/// </summary>
		private void AdjustText()
		{
			if (OnValidData && TextValid)
			{
				if (p_Data == null)		return;
				if (NCursorPos < 0)		return;
				if (NCursorPos >= p_Data.Length)	return;
				if (p_Data[NCursorPos] == null)	return;


				if (p_Data[NCursorPos].SingleInput)
				{
					switch (NEditData)
					{
						case NEditDataFlags.Time :

							SequentialTime s = p_TickManager.MTimeAdjust(0, p_Data[NCursorPos].Tick, 0);

							txtNative.Text = s.Measure + ":" + s.Tick;
							break;
						case NEditDataFlags.Data :
						case NEditDataFlags.Param1 :
						case NEditDataFlags.Param2 :

							txtNative.Text = p_Data[NCursorPos].SingleField;
							break;
					}
					
				}
				else
				{
					switch (NEditData)
					{
						case NEditDataFlags.Time :

							SequentialTime s = p_TickManager.MTimeAdjust(0, p_Data[NCursorPos].Tick, 0);

							txtNative.Text = s.Measure + ":" + s.Tick;
							break;
						case NEditDataFlags.Data :
							txtNative.Text = p_Data[NCursorPos].Field1;
							break;
						case NEditDataFlags.Param1 :
							txtNative.Text = p_Data[NCursorPos].Field2;
							break;
						case NEditDataFlags.Param2 :
							txtNative.Text = p_Data[NCursorPos].Field3;
							break;
					}
				}
				tmrText.Enabled = true;
			}
			else
			{
				txtNative.Text = "";
			}
		}

		private void tmrText_Tick(object sender, System.EventArgs e)
		{
			// One-shot: the timer switches itself off and selects all text so typing replaces the
			// loaded value.
			tmrText.Enabled = false;
			txtNative.SelectAll();
		}



		#endregion

		#region "コンテキストメニュー"
		private void nmmCut_Click(object sender, System.EventArgs e)
		{
			if (p_DataSelect == null)		return;
			// Cut, copy and delete act on the shared selection; only paste needs this view's sync
			// ID.
			p_DataSelect.SelCut();
		}

		private void nmmCopy_Click(object sender, System.EventArgs e)
		{
			if(p_DataSelect == null)		return;
			p_DataSelect.SelCopy();
		}

		private void nmmPaste_Click(object sender, System.EventArgs e)
		{
			if (p_DataSelect	== null)		return;
			p_DataSelect.DataPaste(p_WSyncID);
		}

		private void nmmDelete_Click(object sender, System.EventArgs e)
		{
			if (p_DataSelect == null) return;
			p_DataSelect.SelDelete();
		}

		#endregion
		#region "その他"
		/// <summary>
		/// Lets the user pick a new sync ID. It raises DataChanged, then makes this view's ID the
		/// active one in DataSelect.
		/// </summary>
		private void nmmChangeSyncID_Click(object sender, System.EventArgs e)
		{
			frmIDSelect f = new frmIDSelect();
			f.SelID = WSyncID;
			if (f.ShowDialog() == DialogResult.OK)
			{
				WSyncID = f.SelID;
				OnDataChanged();
				if (p_DataSelect == null) return;
				p_DataSelect.ActiveSyncID = WSyncID;
			}
		}
		#endregion

		#region "プロパティ"
		private bool OnValidData {
			get {
				// The cursor must be on a non-null row. Time is always editable; other columns ask
				// the row whether that field, or its single field, is editable.
				if (p_Data == null)					return false;
				if (NCursorPos < 0)					return false;
				if (NCursorPos >= p_Data.Length)		return false;
				if (p_Data[NCursorPos] == null)		return false;
				if (NEditData == NEditDataFlags.Time) return true;

				if(p_Data[NCursorPos].SingleInput)
				{
					return p_Data[NCursorPos].SingleField_Editable;
				}
				else
				{
					switch (NEditData)
					{
						case NEditDataFlags.Data :
							return p_Data[NCursorPos].Field1_Editable;
						case NEditDataFlags.Param1 :
							return p_Data[NCursorPos].Field2_Editable;
						case NEditDataFlags.Param2 :
							return p_Data[NCursorPos].Field3_Editable;
						default :
							return false;
					}
				}
			}
		}

		private bool TextValid {
			get {
				// Reports false whenever there is no data, whatever the stored flag says.
				if (p_Data	== null)
				{
					return false;
				}
				return p_TextValid;
			}
			set {
				// Every assignment repositions or hides the edit box right away.
				p_TextValid = value;
				SetTextPosition();
			}
		}

		private int NShowY {
			get {
				return p_NShowY;
			}
			set {
				// Negative values clamp to 0.
				if (value >= 0)
				{
					p_NShowY = value;
				}
				else
				{
					p_NShowY = 0;
				}
			}
		}

		private NEditDataFlags NEditData {
			get {
				return p_NEditData;
			}
			set {
				p_NEditData = value;
				// Each column change resizes and moves the edit box.
				SetTextPosition();
			}
		}

		private int NCursorPos {
			get {
				return p_NCursorPos;
			}
			set {
				// Clamps to the range 0 to Length-1. For an empty array, any non-negative value
				// gives -1, which the < 0 guards elsewhere reject.
				if (p_Data == null) {
					p_NCursorPos = 0;
				} else if (value < 0) {
					p_NCursorPos = 0;
				} else if (value >= p_Data.Length) {
					p_NCursorPos = p_Data.Length - 1;
				} else {
					p_NCursorPos = value;
				}
				SetTextPosition();
			}
		}


		public NextMIDIData[] Data {
			get {
				return p_Data;
			}
			set {
				// Setting the rows resizes the scroll range. If the current page would run past
				// the end, the value is pulled back to the last full page: 20 rows, page 10 and
				// value 15 give 20 < 25, so the value becomes 10.
				p_Data = value;
				if (value != null)
				{
					vsbNative.Maximum = p_Data.Length - 1;
					if((vsbNative.Maximum + 1) < (vsbNative.Value + vsbNative.LargeChange))
					{
						if (vsbNative.Maximum + 1 - vsbNative.LargeChange >= 0)
						{
							vsbNative.Value = vsbNative.Maximum + 1 - vsbNative.LargeChange;
						}
						else
						{
							vsbNative.Value = 0;
						}
					}
				}
				else
				{
					vsbNative.Maximum = 0;
				}
			}
		}

		// 同期IDが変更された際に送信する
		public event EventHandler DataChanged;
		protected void OnDataChanged()
		{
			// Raised after the sync ID is changed through the menu.
			if (DataChanged != null)
			{
				DataChanged(this, new EventArgs());
			}
		}

		// ビューを区別するための番号
		public int WSyncID {
			get {
				return p_WSyncID;
			}
			set {
				p_WSyncID = value;
			}
		}
		public TickManager TickManagerSlot {
			get {
				return p_TickManager;
			}
			set {
				p_TickManager = value;
			}
		}

		public DataSelect DataSelectSlot {
			get {
				return p_DataSelect;
			}
			set {
				// Subscribes to selection changes so selections made elsewhere move this view's
				// cursor.
				p_DataSelect = value;
				if (p_DataSelect != null)
				{
					p_DataSelect.SelectedDataChanged += new EventHandler(DataSelect_SelectedDataChanged);
				}
			}
		}

		public DataManager DataManagerSlot {
			get {
				return p_DataManager;
			}
			set {
				// Clears the data menu and subscribes to tree changes. The menu is rebuilt on the
				// next Changed event or InitSetting. A non-null manager is expected to have a
				// DataTree.
				nmmData.DropDownItems.Clear();
				p_DataManager = value;
				if (value != null)
				{
					p_DataManager.DataTree.Changed += new EventHandler(DataTree_Changed);
				}
			}
		}

		public MIDIData MIDIDataSlot {
			get {
				return p_MIDIData;
			}
			set {
				p_MIDIData = value;
			}
		}

		public UndoManager UndoManagerSlot {
			get {
				return p_UndoManager;
			}
			set {
				p_UndoManager = value;
			}
		}



		public MIDIPlay MIDIPlaySlot {
			get {
				return p_MIDIPlay;
			}
			set {
				p_MIDIPlay = value;
			}
		}

		#endregion

		protected override void Dispose(bool disposing)
		{
			// Disposes the designer-created components, including the context menu and timer.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region "デザイナサポート用"
		///<summary>
		///デザイナ サポートに必要なメソッドです。このメソッドの内容を
		///コード エディタで変更しないでください。
		///</summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.vsbNative = new System.Windows.Forms.VScrollBar();
			this.ctmNative = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.nmmCut = new NextMIDIMenu();
			this.nmmCopy = new NextMIDIMenu();
			this.nmmPaste = new NextMIDIMenu();
			this.nmmDelete = new NextMIDIMenu();
			this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
			this.nmmData = new NativeDataMenu();
			this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
			this.nmmChangeSyncID = new NextMIDIMenu();
			this.tmrText = new System.Windows.Forms.Timer(this.components);
			this.picNative = new System.Windows.Forms.PictureBox();
			this.txtNative = new ProcessTextBox();
			this.ctmNative.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picNative)).BeginInit();
			this.SuspendLayout();
			// 
			// vsbNative
			// 
			this.vsbNative.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.vsbNative.LargeChange = 1;
			this.vsbNative.Location = new System.Drawing.Point(200, 0);
			this.vsbNative.Maximum = 0;
			this.vsbNative.Name = "vsbNative";
			this.vsbNative.Size = new System.Drawing.Size(16, 424);
			this.vsbNative.TabIndex = 4;
			this.vsbNative.ValueChanged += new System.EventHandler(this.vsbNative_ValueChanged);
			// 
			// ctmNative
			// 
			this.ctmNative.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.nmmCut,
            this.nmmCopy,
            this.nmmPaste,
            this.nmmDelete,
            this.toolStripMenuItem2,
            this.nmmData,
            this.toolStripMenuItem4,
            this.nmmChangeSyncID});
			this.ctmNative.Name = "ctmNative";
			this.ctmNative.Size = new System.Drawing.Size(130, 148);
			// 
			// nmmCut
			// 
			this.nmmCut.Name = "nmmCut";
			this.nmmCut.NormalImage = null;
			this.nmmCut.SelectedImage = null;
			this.nmmCut.Size = new System.Drawing.Size(129, 22);
			this.nmmCut.Text = "切り取り(&T)";
			this.nmmCut.Click += new System.EventHandler(this.nmmCut_Click);
			// 
			// nmmCopy
			// 
			this.nmmCopy.Name = "nmmCopy";
			this.nmmCopy.NormalImage = null;
			this.nmmCopy.SelectedImage = null;
			this.nmmCopy.Size = new System.Drawing.Size(129, 22);
			this.nmmCopy.Text = "コピー(&C)";
			this.nmmCopy.Click += new System.EventHandler(this.nmmCopy_Click);
			// 
			// nmmPaste
			// 
			this.nmmPaste.Name = "nmmPaste";
			this.nmmPaste.NormalImage = null;
			this.nmmPaste.SelectedImage = null;
			this.nmmPaste.Size = new System.Drawing.Size(129, 22);
			this.nmmPaste.Text = "貼り付け(&P)";
			this.nmmPaste.Click += new System.EventHandler(this.nmmPaste_Click);
			// 
			// nmmDelete
			// 
			this.nmmDelete.Name = "nmmDelete";
			this.nmmDelete.NormalImage = null;
			this.nmmDelete.SelectedImage = null;
			this.nmmDelete.Size = new System.Drawing.Size(129, 22);
			this.nmmDelete.Text = "削除(&D)";
			this.nmmDelete.Click += new System.EventHandler(this.nmmDelete_Click);
			// 
			// toolStripMenuItem2
			// 
			this.toolStripMenuItem2.Name = "toolStripMenuItem2";
			this.toolStripMenuItem2.Size = new System.Drawing.Size(126, 6);
			// 
			// nmmData
			// 
			this.nmmData.AttachNode = null;
			this.nmmData.CCID = 0;
			this.nmmData.Name = "nmmData";
			this.nmmData.NormalImage = null;
			this.nmmData.SelectedImage = null;
			this.nmmData.Size = new System.Drawing.Size(129, 22);
			this.nmmData.Text = "データ";
			this.nmmData.TypeID = 0;
			// 
			// toolStripMenuItem4
			// 
			this.toolStripMenuItem4.Name = "toolStripMenuItem4";
			this.toolStripMenuItem4.Size = new System.Drawing.Size(126, 6);
			// 
			// nmmChangeSyncID
			// 
			this.nmmChangeSyncID.Name = "nmmChangeSyncID";
			this.nmmChangeSyncID.NormalImage = null;
			this.nmmChangeSyncID.SelectedImage = null;
			this.nmmChangeSyncID.Size = new System.Drawing.Size(129, 22);
			this.nmmChangeSyncID.Text = "同期ID変更";
			this.nmmChangeSyncID.Click += new System.EventHandler(this.nmmChangeSyncID_Click);
			// 
			// tmrText
			// 
			this.tmrText.Interval = 10;
			this.tmrText.Tick += new System.EventHandler(this.tmrText_Tick);
			// 
			// picNative
			// 
			this.picNative.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.picNative.BackColor = System.Drawing.Color.White;
			this.picNative.ContextMenuStrip = this.ctmNative;
			this.picNative.Location = new System.Drawing.Point(0, 0);
			this.picNative.Name = "picNative";
			this.picNative.Size = new System.Drawing.Size(200, 424);
			this.picNative.TabIndex = 8;
			this.picNative.TabStop = false;
			this.picNative.DoubleClick += new System.EventHandler(this.picNative_DoubleClick);
			this.picNative.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picNative_MouseDown);
			this.picNative.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picNative_MouseMove);
			this.picNative.Paint += new System.Windows.Forms.PaintEventHandler(this.picNative_Paint);
			this.picNative.Resize += new System.EventHandler(this.picNative_Resize);
			// 
			// txtNative
			// 
			this.txtNative.BackColor = System.Drawing.Color.SkyBlue;
			this.txtNative.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtNative.Location = new System.Drawing.Point(48, -32);
			this.txtNative.Name = "txtNative";
			this.txtNative.Size = new System.Drawing.Size(80, 12);
			this.txtNative.TabIndex = 7;
			this.txtNative.KeyPreview += new EventHandler<PreviewKeyDownEventArgs>(this.txtNative_KeyPreview);
			this.txtNative.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtNative_KeyDown);
			// 
			// NativeView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.txtNative);
			this.Controls.Add(this.vsbNative);
			this.Controls.Add(this.picNative);
			this.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.Name = "NativeView";
			this.Size = new System.Drawing.Size(216, 424);
			this.ctmNative.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.picNative)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

	}
}
