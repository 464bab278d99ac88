/*
 * Three options (none, basic parameters, or all parameters and schedules), each labelled through a
 * LocalizableDescription resource key.
 */
using SmartGas.Helpers;

namespace SmartGas
{
    public enum AfterConnectMode
    {
        [LocalizableDescription("ACM_NONE")] NONE,
        [LocalizableDescription("ACM_ReadBasicParams")] ReadBasicParams,
        [LocalizableDescription("ACM_ReadAllParamsAndSchedules")] ReadAllParamsAndSchedules
    }
}
