/*
 * A NextMIDIMenu item that carries a TypeID, a CCID and an attached DataNode for whoever handles
 * it. The class only stores these values, and the text constructor also sets the item's Text.
 */
namespace NextMIDI_110
{
    using NextMIDI110;

    public class NativeDataMenu : NextMIDIMenu
    {
        private DataNode p_AttachNode;
        private int p_TypeID;
        private int p_CCID;

        public NativeDataMenu()
        {
        }

        public NativeDataMenu(string text)
        {
            base.Text = text;
        }

        public int TypeID
        {
            get
            {
                return this.p_TypeID;
            }
            set
            {
                this.p_TypeID = value;
            }
        }

        public int CCID
        {
            get
            {
                return this.p_CCID;
            }
            set
            {
                this.p_CCID = value;
            }
        }

        public DataNode AttachNode
        {
            get
            {
                return this.p_AttachNode;
            }
            set
            {
                this.p_AttachNode = value;
            }
        }
    }
}
