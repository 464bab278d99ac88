/*
 * Chart contract: add PulseData, set a min/max range or a named Lf range on an axis, and clear
 * annotations, data or everything.
 */
namespace PulseDataAnalyzer
{
    public interface IPulseChart
    {
        void AddPulseData(PulseData data);
        void SetMinMax(float min, float max);
        void SetLf(string name, double min, double max, string axis);
        void ClearAnnotations();
        void Reset();
        void ClearData();
    }
}
