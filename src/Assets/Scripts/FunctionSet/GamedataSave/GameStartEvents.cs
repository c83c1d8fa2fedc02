namespace FunctionSets
{
    public partial class GameStartEvents : FunctionSetBase
    {
    }
}
