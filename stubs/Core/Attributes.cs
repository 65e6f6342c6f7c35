// Stand-in for the suite's platform (host): the attributes the module's classes carry.
using System;

namespace Welririx.Core.Attributes
{
    /// <summary>Tells the host's clients how far a member is visible to them.</summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = true)]
    public class ClientVisibility : Attribute
    {
        public enum VisibilityLevel
        {
            None,
            Hidden,
            Blocked,
            Low,
            LEVEL_1,
            Internal,
            Protected,
            AssemblyPrivate,
            Core,
            Library,
            BusinessOnly,
            DeveloperOnly,
            Administrator,
            Entity,
            JavaClient,
            ClientSide,
            RestrictedClientVisibility,
            Visible
        }

        public ClientVisibility(VisibilityLevel level)
        {
            Level = level;
        }

        public VisibilityLevel Level { get; }
    }
}
