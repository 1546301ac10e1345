/*
 * Holds the code and name picked in frmCodeInput; both stay "" when nothing is picked.
 */
namespace ELBEREX.EmrSysCom
{
    /// <summary>
    /// 字典输入的结果：代码和名称
    /// </summary>
    public class codeStruc
    {
        public string code = "";
        public string codename = "";
    }
}
