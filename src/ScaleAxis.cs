/// <summary>
/// Integer-backed axis choice whose only member, Horizontal, has value zero.
/// </summary>
public enum ScaleAxis : int {
    Horizontal = 0,
}
