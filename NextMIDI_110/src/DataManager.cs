/*
 * Registers user data types and builds the tree of built-in data categories. AddType records each
 * type's assembly once and appends a DataTypeInfo holding its full name, display name, ID and
 * internal flag. GetInstanceByTypeID later finds that info by ID, resolves the name against the
 * recorded assemblies and creates an object of that type. AddType, the name lookup and the ID
 * lookup lock on the instance while they read or change the shared arrays.
 */
using System;
using System.Reflection;
using NextMIDI_110.Data;
using NextMIDI110;
using NextMIDI110.DataElement;

namespace NextMIDI_110
{
    /// <summary>
    /// ユーザデータタイプを管理するクラスです
    /// </summary>
    public class DataManager
    {
        /// <summary>
        /// Registered type descriptions in the order of AddType calls; null until the first call.
        /// </summary>
        private DataTypeInfo[] p_Info;
        /// <summary>
        /// Assemblies searched when a stored full name is turned back into a Type, each held once
        /// by full name.
        /// </summary>
        private Assembly[] p_Assembly;
        private Tree p_ViewTree = new Tree();
        private IDKey p_DataTypeID = new IDKey();
        public Tree DataTree { get { return p_ViewTree; } }

        public DataManager()
        {
            // Seeds the ID source with DataType.LowestFree, from which GetFreeTypeID draws IDs for
            // new types.
            p_DataTypeID.SetID(DataType.LowestFree);

            // 表示ツリーを作成
            p_ViewTree.Lock();
            // The tree is built between Lock and UnLock: a root plus eight category nodes added in
            // array order.
            p_ViewTree.RootNode = new DataNode();
            ((DataNode)p_ViewTree.RootNode).ViewName = "データ";
            DataNode[] Nodes = new DataNode[8];
            for (int i = 0; i < Nodes.Length; i++)
            {
                Nodes[i] = new DataNode();
            }
            Nodes[0].ViewName = "音符";
            Nodes[0].SetData(new NextMIDINote());
            Nodes[1].ViewName = "楽器変更";
            Nodes[1].SetData(new NextMIDIProgram());
            Nodes[2].ViewName = "コントロールチェンジ";
            // The control change node carries no data of its own and is handed to MIDICC through a
            // static field, as the polyphonic key pressure node is to MIDIPKPress below.
            MIDICC.CCRoot = Nodes[2];
            Nodes[3].ViewName = "ピッチベンド";
            Nodes[3].SetData(new MIDIPitch());
            Nodes[4].ViewName = "エクスクルーシブ";
            Nodes[4].SetData(new MIDIExclusive());
            Nodes[5].ViewName = "テンポ";
            Nodes[5].SetData(new MIDITempo());
            Nodes[6].ViewName = "チャンネルプレッシャー";
            Nodes[6].SetData(new MIDICHPress());
            Nodes[7].ViewName = "ポリフォニックキープレッシャー";
            MIDIPKPress.PKRoot = Nodes[7];
            for (int i = 0; i < Nodes.Length; i++)
            {
                p_ViewTree.RootNode.Add(Nodes[i]);
            }
            p_ViewTree.UnLock();
        }

        /// <summary>
        /// データタイプを追加します
        /// </summary>
        /// <param name="Data"></param>
        /// <param name="ViewName"></param>
        public void AddType(Type Data, string ViewName, int TypeID, bool IsInternal)
        {
            lock (this)
            {
                if (Data == null)
                {
                    return;
                }

                // The first call creates the array. Later calls add the assembly only if none with
                // the same full name is recorded, so types from one assembly share one entry.
                if (p_Assembly == null)
                {
                    p_Assembly = new Assembly[] { Data.Assembly };
                }
                else
                {
                    bool Flag = false;
                    for (int i = 0; i < p_Assembly.Length; i++)
                    {
                        if (p_Assembly[i] != null)
                        {
                            if (p_Assembly[i].FullName == Data.Assembly.FullName)
                            {
                                Flag = true;
                                break;
                            }
                        }
                    }
                    if (!Flag)
                    {
                        p_Assembly = NMMath.AddToArray<Assembly>(p_Assembly, Data.Assembly);
                    }
                }

                DataTypeInfo NewTypeInfo;
                NewTypeInfo.FullName = Data.FullName;
                NewTypeInfo.ViewName = ViewName;
                NewTypeInfo.TypeID = TypeID;
                NewTypeInfo.IsInternal = IsInternal;
                // TypeID is not checked for duplicates; GetTypeInfo returns the first entry with a
                // matching ID.
                p_Info = NMMath.AddToArray<DataTypeInfo>(p_Info, NewTypeInfo);
            }
        }

        /// <summary>
        /// フルネームからタイプを返します
        /// </summary>
        /// <param name="TypeName"></param>
        /// <returns></returns>
        private Type GetTypeFromName(string TypeName)
        {
            lock (this)
            {
                // Scans every type of every recorded assembly and returns a match only if it
                // derives from NextMIDIData; a name found on any other type yields null.
                for (int i = 0; i < p_Assembly.Length; i++)
                {
                    if (p_Assembly[i] != null)
                    {
                        Type[] Data = p_Assembly[i].GetTypes();
                        if (Data != null)
                        {
                            for (int j = 0; j < Data.Length; j++)
                            {
                                if (TypeName == Data[j].FullName)
                                {
                                    if (Data[j].IsSubclassOf(typeof(NextMIDIData)))
                                    {
                                        return Data[j];
                                    }
                                }
                            }
                        }
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Returns the stored array itself without taking the lock; it is null before any AddType.
        /// </summary>
        public DataTypeInfo[] GetTypeInfoList()
        {
            return p_Info;
        }

        /// <summary>
        /// TypeIDから詳細情報を得ます
        /// </summary>
        /// <param name="TypeID"></param>
        /// <returns></returns>
        public DataTypeInfo GetTypeInfo(int TypeID)
        {
            lock (this)
            {
                // No registrations, or an unknown ID, give a default DataTypeInfo with a null
                // name, ID 0 and false flag.
                if (p_Info == null)
                {
                    return new DataTypeInfo();
                }
                for (int i = 0; i < p_Info.Length; i++)
                {
                    if (p_Info[i].TypeID == TypeID)
                    {
                        return p_Info[i];
                    }
                }
                return new DataTypeInfo();
            }
        }

        /// <summary>
        /// TypeIDからインスタンスを作ります
        /// </summary>
        /// <param name="TypeID"></param>
        /// <returns></returns>
        public NextMIDIData GetInstanceByTypeID(int TypeID)
        {
            DataTypeInfo info = GetTypeInfo(TypeID);

            Type DataType = GetTypeFromName(info.FullName);
            if (DataType == null)
            {
                return null;
            }
            // Assembly.CreateInstance uses the public parameterless constructor; any failure there
            // becomes a null result, the same as an unresolved name.
            try
            {
                return (NextMIDIData)DataType.Assembly.CreateInstance(info.FullName);
            }
            catch
            {
                return null;
            }
        }

        public int GetFreeTypeID()
        {
            return p_DataTypeID.GetID();
        }
    }
}
