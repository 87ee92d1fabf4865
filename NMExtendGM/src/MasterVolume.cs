/*
 * Holds one volume byte from 0 to 127 as a data element that the host can match, edit and send.
 * ControlValue, the Field3 text setter and BuildFromMIDI all write through Value, which raises
 * OnChanging and OnChanged and caps the byte at 127. ToMIDIData then places that byte into an
 * eight-byte system-exclusive message.
 */
using System;
using NextMIDI110.DataElement;

namespace NMExtend.GM
{
 public class MasterVolume:CHIgnoreData, IControllable
 {
  private byte p_Value = 0;
  /// <summary>
  /// Static, so the type ID is shared across instances and stays Invalid until SetTypeID runs.
  /// </summary>
  private static int p_DType = DataType.Invalid;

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

  #region 追加処理
  public byte ControlValue
  {
   get
   {
    return Value;
   }
   set
   {
    Value = value;
   }
  }
  #endregion

  #region パターンマッチ処理
  /// <summary>
  /// Accepts the two data bytes (lsb, msb), each 00 to 7F, between the header and F7.
  /// </summary>
  public override string ReadFormat
  {
   get { return "F07F010401([0-7][0-9A-F]){2}F7"; }
  }
  #endregion

  #region MIDI → データ型
  public override bool BuildFromMIDI(byte[] data)
  {
   if (data == null) { return false; }
   if (data.Length != 8) { return false; }
   // Reads index 6, the same slot ToMIDIData writes, so the value survives a round trip.
   Value = data[6];
   return false;
  }
  #endregion

  #region データ型 → MIDI
  public override byte[] ToMIDIData()
  {
   //F07F01 0401 lsb msb F7
   byte[] DRet = new byte[] { 0xF0, 0x7F, 0x01, 0x04, 0x01, 0x00, 0x00, 0xF7 }; // F07F010401 lsb msb F7
   DRet[0x06] = this.p_Value;
   return DRet;
  }
  #endregion

  #region プロパティ
  public override bool RequireMIDISend
  {
   get { return true; }
  }

  public override string Field1
  {
   get { return "M.Volume"; }
  }

  public override bool Field3_Editable
  {
   get { return true; }
  }

  public override bool Field3_NeedCalc
  {
   get { return true; }
  }

  public byte Value
  {
   get
   {
    return this.p_Value;
   }
   set
   {
    this.OnChanging();
    if (value < 128)
    {
     this.p_Value = (byte)value;
    }
    else
    {
     this.p_Value = 127;
    }
    this.OnChanged();
   }
  }

  public override string Field3
  {
   get
   {
    return this.Value.ToString();
   }
   set
   {
    try
    {
     // Convert.ToByte throws on non-numeric text or numbers above 255, and the empty catch then
     // leaves the value unchanged; "200" parses and is stored as 127.
     byte Work = Convert.ToByte(value);
     if (Work < 128)
     {
      this.Value = Work;
     }
     else
     {
      this.Value = 127;
     }
    }
    catch { }
   }
  }
  #endregion
 }
}
