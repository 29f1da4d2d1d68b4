/// <summary>
/// Lets the scripts that import it write Pools.GameManager for GameManager.
/// </summary>
public abstract class Pools
{
    public abstract class GameManager : global::GameManager { }
}
