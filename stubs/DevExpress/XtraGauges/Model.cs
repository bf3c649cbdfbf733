// Stand-in for DevExpress XtraGauges model types (outside UI suite, not served here): only the members Back end calls.
namespace DevExpress.XtraGauges.Base
{
    /// <summary>A gauge held by a GaugeControl.</summary>
    public interface IGauge
    {
        string Name { get; set; }
    }
}

namespace DevExpress.XtraGauges.Core.Base
{
    /// <summary>A point with float coordinates (stored values).</summary>
    public struct PointF2D
    {
        public PointF2D(float x, float y) : this() { X = x; Y = y; }
        public float X { get; set; }
        public float Y { get; set; }
    }
}

namespace DevExpress.XtraGauges.Core.Model
{
    public enum StateIndicatorShapeType
    {
        ElectricLight1, ElectricLight2, ElectricLight3, ElectricLight4,
        TrafficLight1, TrafficLight2, TrafficLight3, TrafficLight4,
        Arrow1, Arrow2, Arrow3, Arrow4, Arrow5, Arrow6
    }

    public interface IIndicatorState
    {
        string Name { get; set; }
        StateIndicatorShapeType ShapeType { get; set; }
    }

    /// <summary>One state of a state indicator: its name and shape (stored values).</summary>
    public class IndicatorState : IIndicatorState
    {
        public string Name { get; set; }
        public StateIndicatorShapeType ShapeType { get; set; }
    }
}
