using System.Runtime.InteropServices;

namespace syneTia
{
    // 文件扩展名保护
    /// <summary>
    /// 文件扩展名保护
    /// </summary>
    [ComVisible(false)]
    public static class ExtFilter
    {
        /// <summary>
        /// zip文件 *.zip
        /// </summary>
        public static string ZipFile => $"zip文件(*.zip)|*.zip|所有文件(*.*)|*.*";

        /// <summary>
        /// 字库文件 *.ttf;*.otf;*.woff;*.eot
        /// </summary>
        public static string FontFile => $"字库文件(*.ttf;*.otf;*.woff;*.eot)|*.ttf;*.otf;*.woff;*.eot|ttf文件(*.ttf)|*.ttf|otf文件(*.otf)|*.otf|woff文件(*.woff)|*.woff|eot文件(*.eot)|*.eot|所有文件(*.*)|*.*";

        /// <summary>
        /// 字库文件 *.ttf;*.otf
        /// </summary>
        public static string TtfOtfFile => $"字库文件(*.ttf;*.otf)|*.ttf;*.otf|ttf文件(*.ttf)|*.ttf|otf文件(*.otf)|*.otf|所有文件(*.*)|*.*";

        /// <summary>
        /// 字库压缩文件 *.ttf;*.otf;*.zip
        /// </summary>
        public static string TtfOtfZipFile => $"字库文件(*.ttf;*.otf),压缩文件(*.zip)|*.ttf;*.otf;*.zip|ttf文件(*.ttf)|*.ttf|otf文件(*.otf)|*.otf|zip文件(*.zip)|*.zip|所有文件(*.*)|*.*";

        /// <summary>
        /// ttf文件 *.ttf
        /// </summary>
        public static string TtfFile => $"ttf文件(*.ttf)|*.ttf|所有文件(*.*)|*.*";

        /// <summary>
        /// otf文件 *.otf
        /// </summary>
        public static string OtfFile => $"otf文件(*.otf)|*.otf|所有文件(*.*)|*.*";

        /// <summary>
        /// woff文件 *.woff
        /// </summary>
        public static string WoffFile => $"woff文件(*.woff)|*.woff|所有文件(*.*)|*.*";

        /// <summary>
        /// eot文件 *.eot
        /// </summary>
        public static string EotFile => $"eot文件(*.eot)|*.eot|所有文件(*.*)|*.*";

        /// <summary>
        /// json文件 *.json
        /// </summary>
        public static string JsonFile => $"json文件(*.json)|*.json|所有文件(*.*)|*.*";

        /// <summary>
        /// txt文件 *.txt
        /// </summary>
        public static string TxtFile => $"文本文件(*.txt)|*.txt|所有文件(*.*)|*.*";


        /// <summary>
        /// pdf文件 *.pdf
        /// </summary>
        public static string PdfFile => $"PDF文件(*.pdf)|*.pdf|所有文件(*.*)|*.*";

        /// <summary>
        /// psd文件 *.psd
        /// </summary>
        public static string PsdFile => $"PSD文件(*.psd)|*.psd|所有文件(*.*)|*.*";

        /// <summary>
        /// svg文件 *.svg
        /// </summary>
        public static string SvgFile => $"svg文件(*.svg)|*.svg|所有文件(*.*)|*.*";
        /// <summary>
        /// sql文件 *.sql
        /// </summary>
        public static string SqlFile => $"sql文件(*.sql)|*.sql|所有文件(*.*)|*.*";

        /// <summary>
        /// xml文件 *.xml
        /// </summary>
        public static string XmlFile => $"xml文件(*.xml)|*.xml|所有文件(*.*)|*.*";

        /// <summary>
        /// csv文件 *.csv
        /// </summary>
        public static string CsvFile => $"csv文件(*.csv)|*.csv|所有文件(*.*)|*.*";

        /// <summary>
        /// Excel文件 *.xlsx;*.xls
        /// </summary>
        public static string ExcelFile => $"excel文件(*.xlsx;*.xls)|*.xlsx;*.xls|excel文件(*.xlsx)|*.xlsx|excel文件(*.xls)|*.xls|所有文件(*.*)|*.*";

        /// <summary>
        /// buf文件 *.buf
        /// </summary>
        public static string BufFile => $"缓存文件(*.buf)|*.buf|所有文件(*.*)|*.*";
        /// <summary>
        /// img文件 *.bmp;*jpg;*tif;*png;*.gif
        /// </summary>
        public static string ImgFile => $"图像文件(*.bmp;*jpg;*tif;*png;*.gif)|*.bmp;*jpg;*tif;*png;*.gif|bmp文件(*.bmp)|*.bmp|jpg文件(*.jpg)|*.jpg|tif文件(*.tif)|*.tif|png文件(*.png)|*.png|gif文件(*.gif)|*.gif|所有文件(*.*)|*.*";
        /// <summary>
        /// img文件 *.bmp;*jpg;*png
        /// </summary>
        public static string ImgFormat => $"图像文件(*.bmp;*jpg;*png)|*.bmp;*jpg;*png|bmp文件(*.bmp)|*.bmp|jpg文件(*.jpg)|*.jpg|png文件(*.png)|*.png";
        /// <summary>
        /// tiff文件 *.tif
        /// </summary>
        public static string TifFile => $"tif文件(*.tif)|*.tif|所有文件(*.*)|*.*";
        /// <summary>
        /// 字符集配置文件 *.tti
        /// </summary>
        public static string TtiFile => $"字库配置文件(*.tti)|*.tti|所有文件(*.*)|*.*";
    }
}
