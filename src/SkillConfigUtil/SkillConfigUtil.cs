// The namespace SkillConfigUtil: the four FunctionDataSets files (CalcStatusFunction, ItemDataFunction, PartyDataFunction,
// SkillsControlFunction under src/Assets/Scripts/Rangers/FunctionDataSets/) import it but call nothing from it.

namespace SkillConfigUtil { internal static class NamespaceMarker { } } // a namespace exists in an assembly only through a type
