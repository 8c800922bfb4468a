using System.Resources;

namespace be.cyladex.resources.Resources
{
    /// <summary>
    /// Reads the ProsoftNames resources of this assembly.
    /// </summary>
    public class ProsoftNames
    {
        private static ResourceManager resourceManager = new ResourceManager("be.cyladex.resources.Resources.ProsoftNames", typeof(ProsoftNames).Assembly);

        public static string NuboTouchName
        {
            get { return resourceManager.GetString("NuboTouchName"); }
        }
    }
}
