namespace ELBEREX.EmrSysCom
{
    /// <summary>
    /// 电子病历主程序动态加载的窗口
    /// </summary>
    public interface EMRDynamicFormInterface
    {
        /// <summary>
        /// 显示窗口
        /// </summary>
        /// <param name="bModel">是否以对话框方式显示</param>
        bool LoadForm(bool bModel);
    }
}
