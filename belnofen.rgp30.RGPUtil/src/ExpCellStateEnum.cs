namespace belnofen.rgp30.RGPUtil
{
    /// <summary>
    /// 式セルのステータス定数
    /// </summary>
    public enum ExpCellStateEnum
    {
        /// <summary>
        /// 正常
        /// </summary>
        Success,
        /// <summary>
        /// No.278 該当する拡張シンボルが無かった
        /// </summary>
        W_NotFoundSymbol,
        /// <summary>
        /// No.279 @の{}中のデバイス/サーバ指定が正しくない
        /// </summary>
        W_NotFoundDevice,
        /// <summary>
        /// No.300 式構文エラー
        /// </summary>
        E_Syntax = 0x00010001,
        /// <summary>
        /// No.301 No.336：認識できない単語が含まれている
        /// </summary>
        E_UnknownWord = 0x00010002,
        /// <summary>
        /// No.302 カッコ指定が不正
        /// </summary>
        E_InvalidBrackets = 0x00010003,
        /// <summary>
        /// No.303 空の式
        /// </summary>
        E_ExpressionEmpty = 0x00010004,
        /// <summary>
        /// No.304 オペランドが見つからない
        /// </summary>
        E_NotFoundOperand = 0x00010005,
        /// <summary>
        /// No.305 型指定不正
        /// </summary>
        E_InvalidLiteral = 0x00010006
    }
}
