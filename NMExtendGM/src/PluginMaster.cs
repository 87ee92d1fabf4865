/*
 * Plugin entry point that registers the GMReset and MasterVolume data types with the host and adds
 * a "GM" branch under the data tree root holding one instance of each. The host must assign Master
 * before calling InitSetting, because registration uses p_INextMIDI outside any try block. Each
 * type ID is passed to the class's static SetTypeID before AddType, so instances report their
 * registered type.
 */
using System.Windows.Forms;
using NextMIDI110;
using NextMIDI110.DataElement;

namespace NMExtend.GM
{
 public class PluginMaster:IPluginMaster
 {
  private string p_FullPath = "";

  private INextMIDI p_INextMIDI;

  #region IPluginMaster メンバ

  #region 各種初期設定

  public void InitSetting()
  {
   //データ型の登録
   int ResetTypeID = p_INextMIDI.DataManager.GetFreeTypeID();
   GMReset.SetTypeID(ResetTypeID);
   int VolumeTypeID = p_INextMIDI.DataManager.GetFreeTypeID();
   MasterVolume.SetTypeID(VolumeTypeID);
   p_INextMIDI.DataManager.AddType(typeof(GMReset), "GM Reset", ResetTypeID, false);
   p_INextMIDI.DataManager.AddType(typeof(MasterVolume), "MasterVolume", VolumeTypeID, false);
   //Viewの構築
   try
   {
    DataNode GMNode = new DataNode();
    DataNode ResetNode = new DataNode();
    DataNode VolumeNode = new DataNode();

    ResetNode.SetData(new GMReset());
    VolumeNode.SetData(new MasterVolume());
    GMNode.ViewName = "GM";
    ResetNode.ViewName = "GM Reset";
    VolumeNode.ViewName = "Master Volume";
    GMNode.Add(ResetNode);
    GMNode.Add(VolumeNode);
    // GMNode joins the root only after both children are attached. An exception earlier in the
    // block, swallowed by the empty catch, therefore leaves no partial branch in the tree, while
    // the types stay registered.
    p_INextMIDI.DataManager.DataTree.RootNode.Add(GMNode);
   }
   catch { }
  }

  #endregion

  public string FullPath
  {
   set
   {
    p_FullPath = value;
   }
  }

  public INextMIDI Master
  {
   set
   {
    p_INextMIDI = value;
   }
  }

  public string ViewName
  {
   get
   {
    return "GMパッチ";
   }
  }

  public string Comment
  {
   get
   {
    return "GMリセットやマスターボリューム等のGM規格データを扱う拡張DLLです。\r\nNext MIDIのプラグイン拡張を行う際のサンプルコードでもあります。\r\n";
   }
  }

  public string ShowRight
  {
   get
   {
    return "(C) 2006 Sample Author. All rights reserved.";
   }
  }

  public string HPAddress
  {
   get
   {
    return "http://plugin-home.example/";
   }
  }
  #endregion
 }
}
