/*
 * Chooses the point from which data is read, stored as ushort values 0 to 4, with a display text
 * on each member.
 */
namespace CTS04Config.Model.v14
{
    public enum ReadMode:ushort
    {
        [System.ComponentModel.Description("Od momentu synchronizacji")]
        NOW = 0,

        [System.ComponentModel.Description("Od ostatniej godziny")]
        LastHour = 1,

        [System.ComponentModel.Description("Od ostatniej doby gaz.")]
        LastGasDay = 2,

        [System.ComponentModel.Description("Od ostatniego miesiąca gaz.")]
        MonthBegin = 3,

        [System.ComponentModel.Description("Od wybranej liczby dni")]
        Last_X_GasDays = 4
    }
}
