/*
 * Declares an empty UserSettings class with only a parameterless constructor.
 */
using ELTADOR.Business;
using ELTADOR.Communication;
using ELTADOR.CoPilot.Central.Business;

namespace ELTADOR.CoPilot.Central.Business 
{
    public class UserSettings
    {
        public UserSettings()
        {

        }
    }

}
