/*
 * Evaluates an arithmetic expression held as text by rewriting the string until no operator is
 * left, and returns the result as text. Calc picks the innermost parenthesised group, or the whole
 * string once no parentheses remain, and hands it to CalcBracket. CalcBracket rewrites one step
 * per pass: a binary minus becomes "+-", then one product, quotient or sum is replaced by its
 * value, or a pair of adjacent signs is collapsed. Both loops add to the same counter, so
 * EscapeCount limits their passes together. Input that cannot be reduced is returned as whatever
 * text is left when the limit is reached.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace NextMIDI_110
{
    /// <summary>
    /// 文字列式を演算処理します。
    /// </summary>
    public class Calculator
    {
        /// <summary>
        /// 演算処理を無限ループするのを防ぎます。
        /// </summary>
        private int p_EscapeCount = 200;
        /// <summary>
        /// 演算回数を保持します。
        /// </summary>
        private int p_CalcCount;
        /// <summary>
        /// 数値の正規表現
        /// </summary>
        private const string Figure = @"[-]?[0-9]+[.]?[0-9]*";
        /// <summary>
        /// プラスの数値の正規表現
        /// </summary>
        private const string PlusFigure = @"[0-9]+[.]?[0-9]*";
        /// <summary>
        /// 一番深い括弧を見つけます。
        /// </summary>
        private Regex rDeepestBracket = new Regex(@"(?<deepestbracket>[(](?<content>[^()]+)[)])", RegexOptions.Compiled);
        /// <summary>
        /// 演算対象となる文字が残っているかを確認します。
        /// </summary>
        private Regex rCommand = new Regex(@"[a-zA-Z+*/()]|.[-]", RegexOptions.Compiled);
        /// <summary>
        /// [Figure][Space]+[Space][Figure]
        /// </summary>
        private Regex rAdd = new Regex(@"(?<leftfigure>[-]?[0-9]+[.]?[0-9]*)\s*[+]\s*(?<rightfigure>[-]?[0-9]+[.]?[0-9]*)", RegexOptions.Compiled);
        /// <summary>
        /// [Figure][Space]*[Space][Figure]
        /// </summary>
        private Regex rMultiple = new Regex(@"(?<leftfigure>[-]?[0-9]+[.]?[0-9]*)\s*[*]\s*(?<rightfigure>[-]?[0-9]+[.]?[0-9]*)", RegexOptions.Compiled);
        /// <summary>
        /// [Figure][Space]/[Space][Figure]
        /// </summary>
        private Regex rDivide = new Regex(@"(?<leftfigure>[-]?[0-9]+[.]?[0-9]*)\s*[/]\s*(?<rightfigure>[-]?[0-9]+[.]?[0-9]*)", RegexOptions.Compiled);
        /// <summary>
        /// [+-][+-]
        /// </summary>
        private Regex rFlags = new Regex(@"(?<leftflag>[+-])(?<rightflag>[+-])", RegexOptions.Compiled);
        /// <summary>
        /// [++] OR [--]
        /// </summary>
        private Regex rFPlus = new Regex(@"([+]{2}|[-]{2})", RegexOptions.Compiled);
        /// <summary>
        /// [+-] OR [-+]
        /// </summary>
        private Regex rFMinus = new Regex(@"([+][-]|[-][+])", RegexOptions.Compiled);
        /// <summary>
        /// [^+*/-]-Figure
        /// </summary>
        private Regex rMinus = new Regex(@"[^+*/-](?<minus>[-])[0-9]+[.]?[0-9]*", RegexOptions.Compiled);
        /// <summary>
        /// 式を演算した結果を返します。
        /// </summary>
        /// <param name="Data"></param>
        public string Calc(string Data)
        {
            // A leading unary plus is dropped, so "+5" is read as "5"; "+" counts as an operator
            // for rCommand, so a lone "+5" would otherwise take a pass.
            if (Data.StartsWith("+"))
            {
                Data = Data.Substring(1);
            }
            StringBuilder sb = new StringBuilder(Data);
            // The counter is reset only here. CalcBracket adds its passes to this same counter, so
            // a direct call to CalcBracket starts from the count left by the last Calc.
            p_CalcCount = 0;
            // rCommand looks for a letter, "+", "*", "/", a parenthesis, or a "-" with any
            // character before it. A lone negative result such as "-10" has none of these, so it
            // ends the loop.
            while (rCommand.IsMatch(sb.ToString()) && (p_CalcCount < p_EscapeCount))
            {
                // rDeepestBracket takes the leftmost "(...)" that holds no parenthesis, so inner
                // groups go first: "(1+(2*3))" becomes "(1+6)", then "7".
                if (rDeepestBracket.IsMatch(sb.ToString()))
                {
                    Match m1 = rDeepestBracket.Match(sb.ToString());
                    sb.Remove(m1.Groups["deepestbracket"].Index, m1.Groups["deepestbracket"].Length);
                    // The Remove just above starts at this same index, so inserting here puts the
                    // value exactly where the group stood.
                    sb.Insert(m1.Groups["deepestbracket"].Index, CalcBracket(m1.Groups["content"].Value));
                }
                else
                {
                    // With no parentheses left, the whole string is reduced in one call. This pass
                    // is counted on top of the passes CalcBracket counts itself.
                    sb = new StringBuilder(CalcBracket(sb.ToString()));
                }
                ++p_CalcCount;
            }
            return sb.ToString();
        }
        /// <summary>
        /// 式を演算した結果を返します。
        /// </summary>
        /// <param name="Data"></param>
        public string CalcBracket(string Data)
        {
            StringBuilder sb = new StringBuilder(Data);
            while (rCommand.IsMatch(sb.ToString()) && (p_CalcCount < p_EscapeCount))
            {
                // Drops the "+" that a product or quotient gets in front, e.g. "6/3" becomes "+2"
                // and then "2".
                if (sb.ToString().StartsWith("+"))
                {
                    sb.Remove(0, 1);
                }
                // rMinus finds a "-" followed by digits whose previous character is not an
                // operator or "-", that is, a binary minus. Inserting "+" turns subtraction into
                // adding a negative: "5-3" becomes "5+-3", which rAdd then sums to "2". Only the
                // first such minus is changed in each pass.
                if (rMinus.IsMatch(sb.ToString()))
                {
                    Match m = rMinus.Match(sb.ToString());
                    sb.Insert(m.Groups["minus"].Index, "+");
                }
                // Multiplication is done before division, and both before addition, taking each
                // time the leftmost match. The product gets a "+" in front, unless it follows a "/",
                // so that it combines with the term before it: "2+3*4" becomes "2++12", then "2+12".
                if (rMultiple.IsMatch(sb.ToString()))
                {
                    Match Multiple = rMultiple.Match(sb.ToString());
                    // No "+" is added after "/", because "/+" would stop rDivide from matching:
                    // its right figure must start with a digit or "-". Trace: "2-3*4" becomes
                    // "2+-3*4", then "2++-12", then "2+-12", then "-10".
                    string prefix = sb.ToString(0, Multiple.Index).TrimEnd().EndsWith("/") ? "" : "+";
                    sb.Remove(Multiple.Index, Multiple.Length);
                    sb.Insert(Multiple.Index, prefix + CalcMultiple(Multiple));
                }
                else if (rDivide.IsMatch(sb.ToString()))
                {
                    Match Divide = rDivide.Match(sb.ToString());
                    sb.Remove(Divide.Index, Divide.Length);
                    // The quotient also gets a "+" in front: "1+6/3" becomes "1++2", then "1+2",
                    // then "3".
                    sb.Insert(Divide.Index, "+" + CalcDivide(Divide));
                }
                else if (rAdd.IsMatch(sb.ToString()))
                {
                    Match Add = rAdd.Match(sb.ToString());
                    sb.Remove(Add.Index, Add.Length);
                    // Because subtraction has already been rewritten, the right figure may be
                    // negative, so "2+-12" gives "-10".
                    sb.Insert(Add.Index, CalcAdd(Add));
                }
                else if (rFlags.IsMatch(sb.ToString()))
                {
                    // This runs only when no arithmetic step matched in the pass. A same-sign pair
                    // ("++" or "--") anywhere in the string is preferred and becomes "+".
                    // Otherwise the mixed pair ("+-" or "-+") becomes "-".
                    if (rFPlus.IsMatch(sb.ToString()))
                    {
                        Match FPlus = rFPlus.Match(sb.ToString());
                        sb.Remove(FPlus.Index, FPlus.Length);
                        sb.Insert(FPlus.Index, "+");
                    }
                    else
                    {
                        Match FMinus = rFMinus.Match(sb.ToString());
                        sb.Remove(FMinus.Index, FMinus.Length);
                        sb.Insert(FMinus.Index, "-");
                    }
                }
                // A pass is counted even when it changed nothing, so text that cannot be reduced
                // stops at EscapeCount.
                ++p_CalcCount;
            }
            if (rCommand.IsMatch(sb.ToString()))
            {
                // Text that is still unreduced is wrapped in parentheses again. When the call
                // comes from Calc, the group then stays a bracket in the string instead of merging
                // with the text around it.
                return "(" + sb.ToString() + ")";
            }
            return sb.ToString();
        }
        /// <summary>
        /// [Figure][Space]+[Space][Figure]
        /// </summary>
        public string CalcAdd(Match Data)
        {
            // Both figures are parsed and the sum is formatted with the current culture. Any
            // exception while converting returns "0" instead of throwing.
            double d1;
            double d2;
            string ReStr;
            try
            {
                d1 = Convert.ToDouble(Data.Groups["leftfigure"].Value);
                d2 = Convert.ToDouble(Data.Groups["rightfigure"].Value);
                ReStr = Convert.ToString(d1 + d2);
            }
            catch
            {
                return "0";
            }
            return ReStr;
        }
        /// <summary>
        /// [Figure][Space]*[Space][Figure]
        /// </summary>
        public string CalcMultiple(Match Data)
        {
            // Works like CalcAdd: the product of the two figures, or "0" if converting throws.
            double d1;
            double d2;
            string ReStr;
            try
            {
                d1 = Convert.ToDouble(Data.Groups["leftfigure"].Value);
                d2 = Convert.ToDouble(Data.Groups["rightfigure"].Value);
                ReStr = Convert.ToString(d1 * d2);
            }
            catch
            {
                return "0";
            }
            return ReStr;
        }
        /// <summary>
        /// [Figure][Space]/[Space][Figure]
        /// </summary>
        public string CalcDivide(Match Data)
        {
            // Dividing doubles by zero does not throw; it gives an infinite or NaN value. So only
            // a failed parse returns "0" here.
            double d1;
            double d2;
            string ReStr;
            try
            {
                d1 = Convert.ToDouble(Data.Groups["leftfigure"].Value);
                d2 = Convert.ToDouble(Data.Groups["rightfigure"].Value);
                ReStr = Convert.ToString(d1 / d2);
            }
            catch
            {
                return "0";
            }
            return ReStr;
        }
        /// <summary>
        /// 演算処理を無限ループするのを防ぎます。
        /// </summary>
        public int EscapeCount
        {
            // The value is not checked. With zero or a negative value neither loop runs, and Calc
            // returns the input with only its leading "+" removed.
            get
            {
                return p_EscapeCount;
            }
            set
            {
                p_EscapeCount = value;
            }
        }
        /// <summary>
        /// 演算回数を返します。
        /// </summary>
        public int CalcCount
        {
            // The number of passes made by the last Calc call, including the passes counted inside
            // CalcBracket.
            get
            {
                return p_CalcCount;
            }
        }
    }
}
