/*
 * Builds a tree of named nodes with IDs in which change notices bubble upward. Add subscribes the
 * parent to the child's Changed event, so a change in a node added that way raises Changed on each
 * ancestor in turn. Lock stops a node from raising Changed, which also stops notices from below
 * from passing through it, and UnLock raises one. DataNode adds a stored NextMIDIData that callers
 * receive as clones.
 */
using System;
using NextMIDI110.DataElement;

namespace NextMIDI110
{
    /// <summary>
    /// ノードです。
    /// </summary>
    public class Node
    {
        /// <summary>
        /// ノードID
        /// </summary>
        public Int32 ID
        {
            get
            {
                return p_ID;
            }
            // Setting the ID raises no Changed event; the same holds for Name and Items.
            set
            {
                p_ID = value;
            }
        }
        private Int32 p_ID;

        /// <summary>
        /// ノード名
        /// </summary>
        public String Name
        {
            get
            {
                return p_Name;
            }
            set
            {
                p_Name = value;
            }
        }
        private String p_Name;

        /// <summary>
        /// サブノード情報
        /// </summary>
        public Node[] Items
        {
            get
            {
                return p_Items;
            }
            // Children assigned here are not subscribed, so their changes do not reach this node.
            set
            {
                p_Items = value;
            }
        }
        private Node[] p_Items;

        /// <summary>
        /// While this is true, OnChanged returns without raising Changed.
        /// </summary>
        private bool p_Locked;

        /// <summary>
        /// 変更が通知された時に発生します。
        /// </summary>
        public event EventHandler Changed;

        /// <summary>
        /// 自分自身に変更を通知し、親ノードに通知します。
        /// </summary>
        protected void OnChanged()
        {
            if (p_Locked)
            {
                return;
            }
            if (this.Changed != null)
            {
                this.Changed(this, new EventArgs());
            }

        }

        /// <summary>
        /// Chanchedイベントハンドラです。
        /// </summary>
        private void SubItem_Changed(object sender, EventArgs e)
        {
            OnChanged();
        }

        /// <summary>
        /// ノードInstanceをIDから指定します。
        /// </summary>
        /// <param name="ID">ID</param>
        /// <returns></returns>
        public Node FindNode(Int32 ID)
        {
            // Depth-first search in child order, checking this node first. The first match wins,
            // so a duplicate ID that sits deeper or later is never returned, and null children are
            // skipped.
            if (p_ID == ID)
            {
                return this;
            }
            if (p_Items == null)
            {
                return null;
            }
            for (int i = 0; i < p_Items.Length; i++)
            {
                if (p_Items[i] != null)
                {
                    Node t = p_Items[i].FindNode(ID);
                    if (t != null)
                    {
                        return t;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Nodeリストにノードを追加します。
        /// </summary>
        public void Add(Node Item)
        {
            // The array is rebuilt one larger on each call, with existing children kept in order.
            if (p_Items == null)
            {
                p_Items = new Node[] { Item };
            }
            else
            {
                Node[] Temp = p_Items;
                p_Items = new Node[Temp.Length + 1];
                for (int i = 0; i < Temp.Length; i++)
                {
                    p_Items[i] = Temp[i];
                }
                p_Items[Temp.Length] = Item;
            }
            // This subscription is what forwards the child's changes to this node.
            Item.Changed += new EventHandler(SubItem_Changed);
            OnChanged();
        }

        /// <summary>
        /// 一切のノードを削除します。
        /// </summary>
        public void Clear()
        {
            p_Items = null;
            OnChanged();
        }

        /// <summary>
        /// 変更通知を停止します。
        /// </summary>
        public void Lock()
        {
            p_Locked = true;
        }

        /// <summary>
        /// 停止した変更通知を再開します。
        /// </summary>
        public void UnLock()
        {
            p_Locked = false;
            // One Changed is raised on unlock, whether or not anything changed while the node was
            // locked.
            OnChanged();
        }
    }

    /// <summary>
    /// データを含むノードです。
    /// </summary>
    public class DataNode : Node
    {

        /// <summary>
        /// データから新しいインスタンスを作成します。
        /// </summary>
        public NextMIDIData CreateInstance()
        {
            // Returns null when no data is set, and otherwise the result of Clone rather than the
            // stored object.
            if (p_Data == null) { return null; }
            return (NextMIDIData)p_Data.Clone();
        }

        /// <summary>
        /// 新しいデータのインスタンスを設定します。
        /// </summary>
        public void SetData(NextMIDIData Data)
        {
            p_Data = Data;
            // Setting the data raises Changed, unlike setting ViewName.
            OnChanged();
        }

        /// <summary>
        /// 表示名
        /// </summary>
        public string ViewName
        {
            get
            {
                return p_ViewName;
            }
            set
            {
                p_ViewName = value;
            }
        }

        string p_ViewName;

        NextMIDIData p_Data;
    }
}
