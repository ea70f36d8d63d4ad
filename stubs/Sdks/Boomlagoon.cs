// Stand-in for the Boomlagoon JSON library (not the library itself): AwardManager only imports its
// namespace.
namespace Boomlagoon.JSON
{
    public class JSONObject { }
}
