/*
 * Declares the eOperator enumeration inside SlownikiXml_ns.
 */
using SlownikiXml_ns;

namespace SlownikiXml_ns {
    /// <summary>
    /// Numbering starts at -2, so mniejszy is -1, rowny 0, wiekszy 1, and rozny 11.
    /// </summary>
    public enum eOperator { mniejszy_rowny = -2, mniejszy, rowny, wiekszy, wiekszy_rowny, wiekszy_data, wiekszy_rowny_data,
        mniejszy_rowny_int, mniejszy_int,rowny_int,wiekszy_int, wiekszy_rowny_int, rowny_podciag, rozny }
}
