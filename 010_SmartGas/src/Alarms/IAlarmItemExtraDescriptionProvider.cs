/*
 * Contract for turning an AlarmItem into display text; AlarmItemExtraDescriptionProvider
 * implements it.
 */
namespace SmartGas.Alarms
{
    public interface IAlarmItemExtraDescriptionProvider
    {
        string GetExtraDescription(AlarmItem item);
    }
}
