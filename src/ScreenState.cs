/// <summary>
/// Integer-backed screen states, numbered from Open at zero to Collapsed at four.
/// </summary>
public enum ScreenState : int {
    Open = 0,
    InTransition = 1,
    Closed = 2,
    Expanded = 3,
    Collapsed = 4,
}
