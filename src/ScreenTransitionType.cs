/// <summary>
/// Screen transition kinds; None is minus one, so Open through Expand start at zero.
/// </summary>
public enum ScreenTransitionType : int {
    None = -1,
    Open = 0,
    Close = 1,
    Collapse = 2,
    Expand = 3,
}
