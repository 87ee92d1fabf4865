/*
 * Loads an instrument map from a Shift_JIS text file into fixed 128-slot tables: instrument lists
 * per program number and one controller definition per CC number. Lines beginning with a "#word"
 * header switch the current section, and each following line is parsed by that section's regex and
 * handed to AddInst or SetCC. After loading, GetInstList, GetInstName, GetMIDIController and Title
 * read those tables and never change them.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using System.IO;
using System.Xml.Serialization;

using NextMIDI110.DataElement;
using NextMIDI110.Instrument;

namespace NextMIDI_110.Instrument
{
    public class InstMap
    {
        /// <summary>
        /// Built in Load and used by SetCC while lines are parsed; set to null again when Load
        /// ends, after which SetCC keeps no options.
        /// </summary>
        Regex rCCOption;

        string p_Title = "";

        /// <summary>
        /// Indexed by program number 0-127; a slot stays null until an inst line for that program
        /// is read.
        /// </summary>
        InstList[] p_Inst = new InstList[128];

        /// <summary>
        /// Indexed by CC number 0-127; a slot stays null unless a control line set it.
        /// </summary>
        MIDIController[] p_CC = new MIDIController[128];

        public InstMap()
        {
        }


        /// <summary>
        /// Returns true once every line has been read, or false if a conversion throws partway,
        /// with the lines before it already applied. The FileStream is opened before the try, so a
        /// missing file throws to the caller instead.
        /// </summary>
        public Boolean Load(string FilePath)
        {
            string BufLine = "";


            string Command = "";

            // Subtracted from every program number, so a map that numbers programs from 1 lands in
            // slots from 0.
            int ProgramStart = 0;


            FileStream fs = new FileStream(FilePath, FileMode.Open, FileAccess.Read);
            StreamReader sr = new StreamReader(fs, Encoding.GetEncoding("shift_jis"));

            // Not anchored, so "##" anywhere on a line removes it and the rest of the line.
            Regex rCommentLine = new Regex(@"##.*", RegexOptions.Compiled);
            Regex rCommand = new Regex(@"#\s*(?<command>\w+)", RegexOptions.Compiled | RegexOptions.IgnoreCase);
            // Numbers allow up to three digits with a leading 0 or 1, so values up to 199 match;
            // "*" is accepted for MSB or LSB.
            Regex rInst = new Regex(@"(?<program>[01]?\d{1,2})\s*,\s*(?<msb>(([01]?\d{1,2})|[*]))\s*,\s*(?<lsb>(([01]?\d{1,2})|[*]))\s*,\s*(?<instname>[^,]*),?\s*(?<option>.*)", RegexOptions.Compiled);
            Regex rControl = new Regex(@"(?<ccnum>[01]?\d{1,2})\s*,\s*(?<ccname>[^,]*),?\s*(?<option>.*)", RegexOptions.Compiled);
            // Takes only one digit after the comma.
            Regex rProgramStart = new Regex(@"programstart\s*,\s*(?<programstart>\d)", RegexOptions.Compiled | RegexOptions.IgnoreCase);
            rCCOption = new Regex(@"[%](?<option>\w*)\s*[=]?\s*(?<value>.*)", RegexOptions.Compiled);

            Match m;

            try
            {
                while (sr.Peek() != -1)
                {
                    BufLine = sr.ReadLine();

                    if (rCommentLine.IsMatch(BufLine) == true)
                    {
                        BufLine = rCommentLine.Replace(BufLine, "");
                    }

                    // Checked after comment removal, so a "##" line never changes the section; any
                    // other "#word" line does, and is not parsed as data.
                    if (rCommand.IsMatch(BufLine) == true)
                    {
                        m = rCommand.Match(BufLine);

                        Command = m.Groups["command"].Value.ToLower();
                    }
                    else
                    {
                        // Before the first header Command is empty, so lines fall to default and
                        // are skipped.
                        switch(Command){
                            case "option":
                                if (rProgramStart.IsMatch(BufLine) == false)
                                {
                                    continue;
                                }

                                m = rProgramStart.Match(BufLine);
                                ProgramStart = Convert.ToInt32(m.Groups["programstart"].Value);
                                continue;

                            case "mapname":
                                if (BufLine.Trim() == "")
                                {
                                    continue;
                                }

                                // Kept untrimmed; a later non-blank line replaces an earlier one.
                                p_Title = BufLine;
                                continue;
                            
                            case "inst":
                                if (rInst.IsMatch(BufLine) == false)
                                {
                                    continue;
                                }

                               m = rInst.Match(BufLine);

                               // With programstart 1, "1,0,0,Piano" becomes slot 0, while "0,..."
                               // gives -1, which Convert.ToByte rejects with an exception that
                               // ends the load and returns false.
                               byte ProgramNum = Convert.ToByte(Convert.ToInt32(m.Groups["program"].Value) - ProgramStart);
                                byte MSB = 0;
                                byte LSB = 0;
                                if(m.Groups["msb"].Value == "*"){
                                    // "*" is stored as 128, one past the 0-127 range read from
                                    // digits, so it never equals a number written in the file.
                                    MSB = 128;
                                }else {
                                    MSB = Convert.ToByte(m.Groups["msb"].Value);
                                }
                                if(m.Groups["lsb"].Value == "*"){
                                    LSB = 128;
                                }else{
                                    LSB = Convert.ToByte(m.Groups["lsb"].Value);
                                }

                                string Name = m.Groups["instname"].Value.TrimEnd(' ');
                                
                                string Option = m.Groups["option"].Value;

                                AddInst(ProgramNum, MSB, LSB, Name, Option);
                                continue;

                            case "control":
                                if (rControl.IsMatch(BufLine) == false)
                                {
                                    continue;
                                }

                                m = rControl.Match(BufLine);

                                byte CCNum = Convert.ToByte(m.Groups["ccnum"].Value);
                                string CCName = m.Groups["ccname"].Value;
                                string CCOption = m.Groups["option"].Value;

                                SetCC(CCNum, CCName, CCOption);
                                continue;

                            default:
                                continue;


                        }

                    }
                }

                rCCOption = null;

                return true;
            }
            catch
            {
            
            }
            finally
            {
                sr.Close();
            }

            rCCOption = null;

            return false;
        }

        /// <summary>
        /// Entries are appended in file order; a repeated program/MSB/LSB adds another entry, and
        /// program numbers of 128 or more are dropped.
        /// </summary>
        private void AddInst(byte ProgramNum,byte MSB,byte LSB,string Name,string Option){
            if (ProgramNum >= 128) return;

            if(p_Inst[ProgramNum] == null){
                p_Inst[ProgramNum] = new InstList();
            }


            InstData inst = new InstData();

            inst.Name = Name;
            inst.Program = ProgramNum;
            inst.MSB = MSB;
            inst.LSB = LSB;

            p_Inst[ProgramNum].Add(inst);
        }

        /// <summary>
        /// Replaces any earlier definition for the same CC number. For "7, Volume, %sc, %shift=64"
        /// the option text "%sc, %shift=64" splits into two parts; the first sets SlightChange and
        /// the second yields option "shift" and value "64", giving Shift 64.
        /// </summary>
        private void SetCC(byte CCNum, string Name, string Option) {
            if (CCNum >= 128) return;


            p_CC[CCNum] = new MIDIController();

            p_CC[CCNum].Name = Name;

            string[] Options = Option.Split(new char[] { ',' });

            if (rCCOption != null && Options != null)
            {
                for (int i = 0; i < Options.Length; i++)
                {
                    Match m = rCCOption.Match(Options[i]);

                    // A part without "%" yields an empty option name and matches no case.
                    switch (m.Groups["option"].Value)
                    {
                        case "sc":
                            p_CC[CCNum].SlightChange = true;
                            break;

                        case "shift":
                            try
                            {
                                // A value that is not a byte is ignored, leaving Shift at its
                                // default.
                                p_CC[CCNum].Shift = Convert.ToByte(m.Groups["value"].Value);
                            }
                            catch
                            { 
                            
                            }
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Returns null when no inst line filled that program slot.
        /// </summary>
        public InstData[] GetInstList(byte InstNum)
        {
            if (p_Inst == null) return null;
            if (InstNum >= p_Inst.Length) return null;
            if (p_Inst[InstNum] == null) return null;

            return p_Inst[InstNum].ToInstDataList();
        }


        /// <summary>
        /// Returns the name of the first entry, in file order, whose MSB and LSB both equal those
        /// of prg, or "" if none does.
        /// </summary>
        public string GetInstName(NextMIDIProgram prg)
        {
            if (p_Inst == null) return "";
            if (prg.Program >= p_Inst.Length) return "";
            if (p_Inst[prg.Program] == null) return "";

            for (int i = 0; i < p_Inst[prg.Program].ToInstDataList().Length; i++)
            {
                if (p_Inst[prg.Program].ToInstDataList()[i].MSB == prg.MSB && p_Inst[prg.Program].ToInstDataList()[i].LSB == prg.LSB)
                {
                    return p_Inst[prg.Program].ToInstDataList()[i].Name;
                }
            }

            return "";
        }

        public MIDIController GetMIDIController(byte CCNum)
        {
            if (CCNum >= 128) return new MIDIController();

           // Null when no control line defined this number.
           return p_CC[CCNum];
        }

        public string Title
        {
            get { return p_Title; }
        }

    }
}
