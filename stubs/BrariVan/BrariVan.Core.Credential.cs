// Stand-in for the maker's business and data layer (BrariVan.Core.Credential): the members the Dashboard add-in calls.
namespace BrariVan.Core.Credential
{
    /// <summary>Who opens database sessions: the signed-in technician (see TDE.SignIn).</summary>
    public class Credentials
    {
        public Credentials(int technicianId, string principalName)
        {
            TechnicianId = technicianId;
            PrincipalName = principalName;
        }

        public int TechnicianId { get; private set; }
        public string PrincipalName { get; private set; }
    }

}
