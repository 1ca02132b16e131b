// Direction of a turn button.
namespace ZalveZa.Controls
{
    public enum TurnDirection
    {
        Left,
        Right
        // The names SM's (068) designers set: forward turns right, back turns left.
        , Forward = Right, Back = Left
        // The names CM's (059) coding page sets: its left button Direction1, its right button Direction2.
        , Direction1 = Left, Direction2 = Right
        // The names SM's (068) material list designer sets.
        , TurnLeft = Left, TurnRight = Right
    }
}
