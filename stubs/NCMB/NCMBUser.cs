// Stand-in for the NCMB SDK and its server: the current user is read from the local JSON file.
namespace NCMB
{
    public class NCMBUser
    {
        public string UserName { get; private set; }

        /// <summary>The user whose userName the file holds under "currentUser", else null.</summary>
        public static NCMBUser CurrentUser
        {
            get
            {
                try
                {
                    var name = NCMBObject.Load()["currentUser"]?["userName"]?.GetValue<string>();
                    return name == null ? null : new NCMBUser { UserName = name };
                }
                catch (System.Exception)
                {
                    return null;
                }
            }
        }
    }
}
