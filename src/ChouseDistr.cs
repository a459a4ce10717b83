/// <summary>
/// What Reaction does with its own object: _Nothing leaves it, _Destroy destroys it.
/// </summary>
public enum ChouseDistr
{
    _Nothing,
    _Destroy
}
