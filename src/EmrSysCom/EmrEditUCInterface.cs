namespace ELBEREX.EmrSysCom
{
    /// <summary>
    /// 电子病历主程序为当前病人承载的控件
    /// </summary>
    public interface EmrEditUCInterface
    {
        /// <summary>
        /// 主程序关闭该控件前取的关闭标志
        /// </summary>
        bool getCloseFlag();
    }
}
