/*
 * Represents a fixed six-byte system-exclusive message as a data element. ReadFormat gives the hex
 * pattern the host matches, and ToMIDIData emits the same bytes, so every instance sends identical
 * data and has no value to edit.
 */
using NextMIDI110.DataElement;

namespace NMExtend.GM
{
 public class GMReset:CHIgnoreData
 {
  /// <summary>
  /// Shared by every instance; it stays DataType.Invalid until PluginMaster.InitSetting calls
  /// SetTypeID.
  /// </summary>
  private static int p_DType = DataType.Invalid;

  #region データ型

  #region DType
  public override int DType
  {
   get { return p_DType; }
  }

  public static void SetTypeID(int ID)
  {
   p_DType = ID;
  }
  #endregion

  public override string ReadFormat
  {
   get { return "F07E7F0901F7"; }
  }
  #endregion

  #region MIDI変換処理

  public override bool BuildFromMIDI(byte[] data)
  {
   return false;
  }

  public override byte[] ToMIDIData()
  {
   return new byte[] { 0xF0, 0x7E, 0x7F, 0x09, 0x01, 0xF7 };
  }
  #endregion

  #region 編集プロパティ
  public override bool RequireMIDISend
  {
   get { return true; }
  }

  public override string SingleField
  {
   get { return "GM Reset"; }
  }

  public override bool SingleInput
  {
   get { return true; }
  }
  #endregion
 }
}
