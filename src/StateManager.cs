public class StateManager<TState, TOwner>
{
}
