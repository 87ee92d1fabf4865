/*
 * Exposes a DataManager through the IDataManager interface once one is given to the write-only
 * DataManagerSlot. Until then AddType is ignored, GetFreeTypeID gives DataType.Invalid and
 * GetInstanceByTypeID gives null.
 */
using System;
using NextMIDI110;
using NextMIDI110.DataElement;

namespace NextMIDI_110.Wrapper
{
    /// <summary>
    /// データマネージのラッパークラスです
    /// </summary>
    public class DataManagerWrapper : IDataManager
    {
        DataManager p_DataManager;

        #region IDataManager メンバ

        public void AddType(Type Data, string ViewName, int TypeID, bool IsInternal)
        {
            if (p_DataManager == null)
            {
                return;
            }
            p_DataManager.AddType(Data, ViewName, TypeID, IsInternal);
        }

        public int GetFreeTypeID()
        {
            if (p_DataManager == null)
            {
                return DataType.Invalid;
            }
            return p_DataManager.GetFreeTypeID();
        }

        public NextMIDIData GetInstanceByTypeID(int TypeID)
        {
            if (p_DataManager == null)
            {
                return null;
            }
            return p_DataManager.GetInstanceByTypeID(TypeID);
        }

        public DataManager DataManagerSlot
        {
            set { p_DataManager = value; }
        }

        public Tree DataTree
        {
            // DataTree needs DataManagerSlot to be set first, since it reads the manager without
            // the null check the other members make.
            get
            {
                return p_DataManager.DataTree;
            }
        }
        #endregion
    }
}
