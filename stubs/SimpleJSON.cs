// Stand-in for SimpleJSON, a JSON plug-in (not had here): the scripts only hold its nodes.
namespace SimpleJSON
{
    public class JSONNode
    {
    }
}
