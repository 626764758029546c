// Stand-in for ABP's LocalizableString (not served): display names are not shown here.
namespace Volo.Abp.Localization;

public class LocalizableString
{
    public static LocalizableString Create<TResource>(string name)
    {
        return new LocalizableString();
    }
}
