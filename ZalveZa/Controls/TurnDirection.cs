// Direction of a turn button.
namespace ZalveZa.Controls
{
    public enum TurnDirection
    {
        Left,
        Right
        // The names SM's (068) designers set: forward turns right, back turns left.
        , Forward = Right, Back = Left
    }
}
