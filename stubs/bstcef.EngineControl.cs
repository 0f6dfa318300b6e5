// Stand-in for bstcef.EngineControl, the window's browser-engine control: the renderer is not
// rebuilt here, so an empty class lets the library's code run.
namespace bstcef
{
    public class EngineControl
    {
    }
}
