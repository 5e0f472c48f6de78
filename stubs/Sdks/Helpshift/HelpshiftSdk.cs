// Stand-in for the Helpshift support SDK (Helpshift.HelpshiftSdk): not the real SDK. No support chat opens;
// each call goes to the log.
using UnityEngine;

namespace Helpshift
{
    public class HelpshiftSdk
    {
        private static HelpshiftSdk _instance;

        public static HelpshiftSdk getInstance()
        {
            return _instance ?? (_instance = new HelpshiftSdk());
        }

        public void install()
        {
            Debug.Log("[Helpshift stand-in] install");
        }

        public void setUserIdentifier(string identifier)
        {
            Debug.Log("[Helpshift stand-in] setUserIdentifier " + identifier);
        }

        public void setNameAndEmail(string name, string email)
        {
            Debug.Log(string.Format("[Helpshift stand-in] setNameAndEmail {0} {1}", name, email));
        }

        public void showConversation()
        {
            Debug.Log("[Helpshift stand-in] showConversation: no support chat in the stand-in");
        }
    }
}
