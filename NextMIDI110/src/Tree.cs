/*
 * Holds a root Node and forwards its Changed events as the tree's own Changed event. Lock
 * suppresses these notifications. UnLock lifts the suppression and raises one Changed at once, so
 * a batch of edits made while locked is reported as a single change.
 */
using System;

namespace NextMIDI110
{
    /// <summary>
    /// 木構造
    /// </summary>
    public class Tree
    {
        private Node p_RootNode;
        private bool p_Locked = false;

        /// <summary>
        /// 木構造のルートノード
        /// </summary>
        public Node RootNode
        {
            get
            {
                return this.p_RootNode;
            }

            set
            {
                // Assigning null clears the root without raising Changed.
                p_RootNode = value;
                if (value != null) {
                    value.Changed += NodeChanged;
                    OnChanged();
                }
            }
        }
        
        public event EventHandler Changed;
        /// <summary>
        /// Changed()呼び出し
        /// </summary>
        protected void OnChanged() {
            if (!(p_Locked)) {
                if (Changed != null) {
                    Changed(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// ノード子要素値変更ハンドラ
        /// </summary>
        private void NodeChanged(object sender, EventArgs e)
        {
            OnChanged();
        }

        public void Lock()
        {
            p_Locked = true;
        }

        public void UnLock()
        {
            p_Locked = false;
            OnChanged();
        }
    }
}
