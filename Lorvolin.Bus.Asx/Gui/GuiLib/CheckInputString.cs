/*
 * Base for the input validators. It holds the text and the inclusive length bounds, and each
 * subclass builds CheckInputData from CheckLength, IsDigitsOnly and its own character rules.
 * eliminateZero rewrites the held text, so calling it before CheckInputData makes validation run
 * on the normalized form.
 */
using System;
using System.Linq;

namespace Lorvolin.Bus.Asx.Gui.GuiLib
{
    /// <summary>
    /// 入力文字列チェックの基底クラス
    /// (入力文字列と、許容する最小・最大の文字数を持つ)
    /// </summary>
    public abstract class CheckInputString
    {
        /// <summary>チェック対象の文字列</summary>
        protected string _inputData;

        /// <summary>最小文字数</summary>
        protected int _minLength;

        /// <summary>最大文字数</summary>
        protected int _maxLength;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="inputData">チェック対象の文字列</param>
        /// <param name="minLength">最小文字数</param>
        /// <param name="maxLength">最大文字数</param>
        protected CheckInputString(string inputData, int minLength, int maxLength)
        {
            // Null input becomes empty here, so subclasses never check for null and empty text is
            // judged by the length bounds.
            _inputData = inputData ?? string.Empty;
            _minLength = minLength;
            _maxLength = maxLength;
        }

        /// <summary>
        /// 入力値をチェックする
        /// </summary>
        /// <returns>true:正常 false:異常</returns>
        public abstract bool CheckInputData();

        /// <summary>
        /// 文字数が最小～最大の範囲内か
        /// </summary>
        protected bool CheckLength()
        {
            return _minLength <= _inputData.Length && _inputData.Length <= _maxLength;
        }

        /// <summary>
        /// 数字のみか
        /// </summary>
        protected bool IsDigitsOnly()
        {
            // Unlike a bare All, this returns false for empty text, so the numeric checks reject
            // it.
            return _inputData.Length > 0 && _inputData.All(c => c >= '0' && c <= '9');
        }

        /// <summary>
        /// IPv4形式(ドット区切り4つの数字)の各値の先頭の0を取り除く
        /// 取り除いた場合、以後のチェックは取り除いた後の文字列で行う
        /// </summary>
        /// <param name="eliminateData">先頭の0を取り除いた文字列</param>
        /// <returns>true:取り除いた false:取り除くものがない(IPv4形式でない)</returns>
        public bool eliminateZero(ref string eliminateData)
        {
            string[] parts = _inputData.Split('.');
            if (parts.Length != 4 || parts.Any(p => p.Length == 0 || !p.All(c => c >= '0' && c <= '9')))
            {
                return false;
            }

            string result = string.Join(".", parts.Select(p => p.TrimStart('0').Length == 0 ? "0" : p.TrimStart('0')));
            if (result == _inputData)
            {
                // When nothing changes, eliminateData is left as it was.
                return false;
            }

            _inputData = result;
            eliminateData = result;
            return true;
        }
    }
}
