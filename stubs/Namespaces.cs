// Stand-ins for LitJson and TalkingData (TDGAMission): neither is served here, and the scripts import
// their namespaces without calling anything of them.
namespace LitJson { }
namespace TDGAMission { }
