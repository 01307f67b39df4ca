namespace selvoRix
{
    /// <summary>
    /// Font Register item
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class FontRegisterItem
    {
        public string Key { set; get; }
        public string Value { set; get; }
    }
}
