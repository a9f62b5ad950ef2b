/*
 * Play directions whose signed values mark reverse, toggle and forward.
 */
namespace AnimationOrTween
{
public enum Direction { Reverse = -1, Toggle = 0, Forward = 1, }
}
