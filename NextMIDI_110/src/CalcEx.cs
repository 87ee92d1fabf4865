namespace NextMIDI_110
{
    /// <summary>
    /// 選択行ごとの式を演算します。The row's index in the selection, the number of selected
    /// rows and the cell's value before the edit come with the expression; the expression itself
    /// is evaluated by Calculator, which has no names for them.
    /// </summary>
    public class CalcEx : Calculator
    {
        public string Calc(string Data, int Index, int Count, string OriginalValue)
        {
            return base.Calc(Data);
        }
    }
}
