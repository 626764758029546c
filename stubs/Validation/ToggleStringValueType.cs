// Stand-in for ABP's toggle value type (not served).
namespace Volo.Abp.Validation.StringValues;

public class ToggleStringValueType
{
}
