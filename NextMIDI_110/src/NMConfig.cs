/*
 * Loads and saves MIDI port use, bus assignments, the keyboard port and the default instrument
 * map. The settings live in config.ini, in the application's startup folder, written in shift_jis.
 * Load needs all three slots set and an existing file. It reads line by line, splits each line
 * into a command word and a value with regular expressions, matches the named ports against the
 * device info arrays and applies the settings. Save writes the same command words in
 * blank-line-separated groups, in a form Load's patterns accept.
 */
using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using NextMIDI_110;
using NextMIDI_110.MIDIOutPort;
using NextMIDI_110.MIDIInPort;

namespace NextMIDI_110 {
    /// <summary>
    /// Load and Save both do nothing unless all three slots have been assigned.
    /// </summary>
    class NMConfig {
        private MIDIOutPort.MIDIOut p_MIDIOut;
        ///<summary>MIDIOut factory.</summary>
        public MIDIOut MIDIOutSlot {
            get {
                return this.p_MIDIOut;
            }
            set {
                this.p_MIDIOut = value;
            }

        }

        private MIDIInPort.MIDIIn p_MIDIIn;
        ///<summary>MIDIIn factory.</summary>
        public MIDIIn MIDIInSlot {
            get {
                return this.p_MIDIIn;
            }
            set {
                this.p_MIDIIn = value;
            }

        }

        private Data.MIDIData p_MIDIData;
        ///<summary>MIDIData factory.</summary>
        public Data.MIDIData MIDIDataSlot {
            get {
                return this.p_MIDIData;
            }
            set {
                this.p_MIDIData = value;
            }

        }

        /// <summary>
        /// config.iniに記述された設定をロードする.
        /// </summary>
        public void Load() {
            if (this.p_MIDIOut == null) {
                return;
            }
            if (this.p_MIDIIn == null) {
                return;
            }
            if (this.p_MIDIData == null) {
                return;
            }

            
            // A missing file leaves every setting unchanged.
            if (!File.Exists(System.Windows.Forms.Application.StartupPath + "\\config.ini")) {
                return;
            }

            FileStream fs = new FileStream(System.Windows.Forms.Application.StartupPath + "\\config.ini", FileMode.Open, FileAccess.Read);
            StreamReader sr = new StreamReader(fs, Encoding.GetEncoding("shift_jis"));

            // The match is found anywhere in a line, so any line containing "##" is skipped whole,
            // including a setting followed by a trailing "##" note.
            Regex comments = new Regex("##.*", RegexOptions.Compiled);
            // The command word is the first run of non-space characters, and the value is
            // everything after the spaces that follow it. "USEOUT 'a','b'" gives command USEOUT
            // and value 'a','b'. A blank line does not match.
            Regex SettingLine = new Regex(@"(?<commandtype>\S+)\s*(?<value>.*)", RegexOptions.Compiled);
            // Needs two non-empty single-quoted strings separated by a comma; text after them is
            // ignored. A name containing a single quote cannot be matched.
            Regex quotedPort = new Regex(@"\s*['](?<fullpath>[^']+)[']\s*,\s*['](?<portname>[^']+)['].*", RegexOptions.Compiled);
            // The num group allows one or two digits, so the number it captures is always between
            // 0 and 63. That number is then used directly as the bus array index.
            Regex busPort = new Regex(@"\s*(?<num>(([1-5]?[0-9])|[6][0-3]))\s*,\s*['](?<fullpath>[^']+)[']\s*,\s*['](?<portname>[^']+)['].*", RegexOptions.Compiled);
            Regex quotedText = new Regex(@"\s*['](?<text>[^']+)[']", RegexOptions.Compiled);

            // The UsePort flags set below are written to the objects in these arrays, which are
            // fetched once per Load.
            MIDIOutPortInfo[] MIDIOutInfo = this.p_MIDIOut.GetDeviceInfo();
            MIDIInPortInfo[] MIDIInInfo = this.p_MIDIIn.GetDeviceInfo();


            try {
                string strbuf = "";

                // Peek returns -1 at the end of the stream, which ends the loop.
                while (sr.Peek() != -1) {
                    strbuf = sr.ReadLine();

                    if (!comments.IsMatch(strbuf) && SettingLine.IsMatch(strbuf)) {
                        Match CommandMatch = SettingLine.Match(strbuf);

                        switch (CommandMatch.Groups["commandtype"].Value) {

                            case "USEOUT":

                                if (!quotedPort.IsMatch(CommandMatch.Groups["value"].Value)) {
                                    break;
                                }
                                Match USEOUT = quotedPort.Match(CommandMatch.Groups["value"].Value);

                                if (MIDIOutInfo == null) {
                                    break;
                                }
                                // Output ports must match both the full path and the name; the
                                // first match is marked, and the search stops.
                                for (int i = 0; i < MIDIOutInfo.Length; i++) {
                                    if (MIDIOutInfo[i] != null && MIDIOutInfo[i].FullPath == USEOUT.Groups["fullpath"].Value && MIDIOutInfo[i].Name == USEOUT.Groups["portname"].Value) {
                                        MIDIOutInfo[i].UsePort = true;
                                        break;
                                    }
                                }
                                break;

                            case "USEIN":
                                if (!quotedPort.IsMatch(CommandMatch.Groups["value"].Value)) {
                                    break;
                                }
                                Match USEIN = quotedPort.Match(CommandMatch.Groups["value"].Value);

                                if (MIDIInInfo == null) {
                                    break;
                                }

                                // Input ports are matched by name only; the quoted path is not
                                // compared, which is why Save writes 'default' for inputs.
                                for (int i = 0; i < MIDIInInfo.Length; i++) {
                                    if (MIDIInInfo[i] != null && MIDIInInfo[i].Name == USEIN.Groups["portname"].Value) {
                                        MIDIInInfo[i].UsePort = true;
                                        break;
                                    }
                                }
                                break;

                            case "OUTBUS":
                                if (!busPort.IsMatch(CommandMatch.Groups["value"].Value)) {
                                    break;
                                }
                                Match OUTBUS = busPort.Match(CommandMatch.Groups["value"].Value);

                                if (MIDIOutInfo == null) {
                                    break;
                                }
                                for (int i = 0; i < MIDIOutInfo.Length; i++) {
                                    if (MIDIOutInfo[i] != null && MIDIOutInfo[i].FullPath == OUTBUS.Groups["fullpath"].Value && MIDIOutInfo[i].Name == OUTBUS.Groups["portname"].Value) {
                                        // There is no break here, so every matching port writes
                                        // the same bus slot and the last match wins. The array is
                                        // read, changed and assigned back through the property, so
                                        // the BUSPortID setter runs. For example, "OUTBUS
                                        // 3,'p','n'" sets slot 3 to the ID of port n.
                                        int[] tempOut = this.p_MIDIOut.BUSPortID;
                                        tempOut[System.Convert.ToInt32(OUTBUS.Groups["num"].Value)] = MIDIOutInfo[i].ID;
                                        this.p_MIDIOut.BUSPortID = tempOut;
                                        
                                    }
                                }
                                break;

                            case "INBUS":
                                if (!busPort.IsMatch(CommandMatch.Groups["value"].Value)) {
                                    break;
                                }
                                Match INBUS = busPort.Match(CommandMatch.Groups["value"].Value);

                                if (MIDIInInfo == null) {
                                    break;
                                }

                                for (int i = 0; i < MIDIInInfo.Length; i++) {
                                    if (MIDIInInfo[i] != null && MIDIInInfo[i].Name == INBUS.Groups["portname"].Value) {
                                        int[] tempIn = this.p_MIDIIn.BUSPortID;
                                        // The input bus slot is matched by port name only, and the
                                        // last matching port wins.
                                        tempIn[System.Convert.ToInt32(INBUS.Groups["num"].Value)] = MIDIInInfo[i].ID;
                                        this.p_MIDIIn.BUSPortID = tempIn;
                                    }
                                }
                                break;

                            case "KEYBOARD":
                                if (!quotedPort.IsMatch(CommandMatch.Groups["value"].Value)) {
                                    break;
                                }
                                Match KEYBOARD = quotedPort.Match(CommandMatch.Groups["value"].Value);

                                if (MIDIInInfo == null) {
                                    break;
                                }

                                for (int i = 0; i < MIDIInInfo.Length; i++) {
                                    if (MIDIInInfo[i] != null && MIDIInInfo[i].Name == KEYBOARD.Groups["portname"].Value) {
                                        // Matched by name; with several matches, the last one
                                        // becomes the keyboard port.
                                        this.p_MIDIIn.KeyboardPortID = MIDIInInfo[i].ID;
                                    }
                                }
                                break;

                            case "DEFINST":
                                if (quotedText.IsMatch(CommandMatch.Groups["value"].Value)) {
                                    Match DefInst = quotedText.Match(CommandMatch.Groups["value"].Value);
                                    // Takes the first non-empty quoted text; an empty '' does not
                                    // match, so DefaultInstMap keeps its current value.
                                    this.p_MIDIData.DefaultInstMap = DefInst.Groups["text"].Value;
                                }
                                break;

                            default:
                                break;
                        }
                    }

                }
                // Any exception stops reading and is swallowed, and settings applied from earlier
                // lines stay in effect.
                sr.Close();
            } catch {
                
            }
        }

        /// <summary>
        /// 現在の設定をconfig.iniに保存する.
        /// </summary>
        public void Save() {
            if (this.p_MIDIIn == null) {
                return;
            }
            if (this.p_MIDIOut == null) {
                return;
            }
            if (this.p_MIDIData == null) {
                return;
            }

            // FileMode.Create replaces an existing config.ini, so every setting not written below
            // is lost from the file.
            FileStream fs = new FileStream(System.Windows.Forms.Application.StartupPath + "\\config.ini", FileMode.Create);
            StreamWriter sw = new StreamWriter(fs, Encoding.GetEncoding("shift_jis"));

            // Only active output ports are written as USEOUT lines.
            MIDIOutPortInfo[] MIDIOutInfo = this.p_MIDIOut.GetActivePortInfo();
            if (MIDIOutInfo != null) {
                for (int i = 0; i < MIDIOutInfo.Length; i++) {
                    if (MIDIOutInfo[i] != null) {
                        sw.WriteLine("USEOUT '" + MIDIOutInfo[i].FullPath + "','" + MIDIOutInfo[i].Name + "'");
                    }
                }
            }

            sw.WriteLine();

            MIDIInPortInfo[] MIDIInInfo = this.p_MIDIIn.GetActivePortInfo();
            if (MIDIInInfo != null) {
                for (int i = 0; i < MIDIInInfo.Length; i++) {
                    if (MIDIInInfo[i] != null) {
                        // Inputs are written with 'default' as the path, because Load compares
                        // input ports by name only.
                        sw.WriteLine("USEIN 'default','" + MIDIInInfo[i].Name + "'");
                    }
                }
            }

            sw.WriteLine();

            // One OUTBUS line is written per bus index whose port ID resolves to device info;
            // other indexes are skipped.
            int[] outid = this.p_MIDIOut.BUSPortID;
            if (outid != null) {

                for (int i = 0; i < outid.Length; i++) {
                    MIDIOutPortInfo curInfo = this.p_MIDIOut.GetDeviceInfo(outid[i]);

                    if (curInfo != null) {
                        sw.WriteLine("OUTBUS " + i.ToString() + ",'" + curInfo.FullPath + "','" + curInfo.Name + "'");
                    }

                }

            }

            sw.WriteLine();

            // Written the same way as the output buses, with 'default' as the path.
            int[] inid = this.p_MIDIIn.BUSPortID;
            if (inid != null) {

                for (int i = 0; i < inid.Length; i++) {
                    MIDIInPortInfo curInfo = this.p_MIDIIn.GetDeviceInfo(inid[i]);

                    if (curInfo != null) {
                        sw.WriteLine("INBUS " + i.ToString() + ",'default','" + curInfo.Name + "'");
                    }

                }

            }

            sw.WriteLine();

            int keyid = this.p_MIDIIn.KeyboardPortID;
            // The KEYBOARD line is written only if the stored ID resolves to device info.
            MIDIInPortInfo curKInfo = this.p_MIDIIn.GetDeviceInfo(keyid);
            if (curKInfo != null) {
                sw.WriteLine("KEYBOARD 'default','" + curKInfo.Name + "'");
            }

            sw.WriteLine();

            // Always written. An empty map name produces '', which Load's quotedText pattern does
            // not accept.
            sw.WriteLine("DEFINST '" + this.p_MIDIData.DefaultInstMap + "'");
            // Closing the writer flushes its buffered text to the file.
            sw.Close();

        }




    }
}
