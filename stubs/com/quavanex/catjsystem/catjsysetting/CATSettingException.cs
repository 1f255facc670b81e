// Stand-in for CATJSystem catjsysetting.CATSettingException: a setting repository could not be read or written.
namespace com.quavanex.catjsystem.catjsysetting
{
    public class CATSettingException : java.lang.Exception
    {
        public CATSettingException(string iMessage) : base(iMessage) { }
    }
}
