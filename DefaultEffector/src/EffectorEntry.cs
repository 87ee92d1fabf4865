/*
 * Serves as the plugin entry point: InitSetting creates the two effectors, hands each the host
 * received through Master, and adds them to the host's effector list, while the other properties
 * return fixed text.
 */
using NextMIDI110;
using NextMIDI110.DataElement;

namespace DefaultEffector
{
    public class EffectorEntry : IPluginMaster
    {
        INextMIDI nextmidi;
        #region IPluginMaster メンバ

        /// <summary>
        /// Master must be set before this runs, because the same host reference is passed to each
        /// effector and used to reach the effector list.
        /// </summary>
        public void InitSetting()
        {
            AutoLength le = new AutoLength();
            le.Master = nextmidi;
            nextmidi.EffectorManager.EffectorList.Add(le);

            AutoPedal ap = new AutoPedal();
            ap.Master = nextmidi;
            nextmidi.EffectorManager.EffectorList.Add(ap);

        }

        public INextMIDI Master
        {
            set { nextmidi = value; }
        }

        public string ViewName
        {
            get { return "標準エフェクタープラグイン"; }
        }

        public string Comment
        {
            get { return "各種の自動打ち込みを行うプラグインです。"; }
        }

        public string FullPath
        {
            set { }
        }

        public string HPAddress
        {
            get { return "http://plugin-home.example/"; }
        }

        public string ShowRight
        {
            get { return "(C) 2006 山田 太郎. All rights reserved."; }
        }

        #endregion
    }
}
