// Stand-in for the SmartView runtime's PHIFunctionLibrary assembly: the tag functions the scripts call,
// working on the stand-in's tag table.
using Kernel;

namespace PHIFunctionLibrary
{
}

namespace PHIFunctionLibrary.Libs
{
    public static class SVTags
    {
        /// <summary>
        /// Stores value in the member "Tag.Member", converted to the member's type.
        /// </summary>
        public static void ChangeTagProperty(string tagProperty, object value)
        {
            TagTable.Write(tagProperty, value);
        }

        public static void StartTagSimulation(string tag)
        {
            TagTable.Tags[tag].Simulation = true;
        }

        public static void StopTagSimulation(string tag)
        {
            TagTable.Tags[tag].Simulation = false;
        }
    }
}
