// Direction of a turn button.
namespace ZalveZa.Controls
{
    public enum TurnDirection
    {
        Left,
        Right
    }
}
