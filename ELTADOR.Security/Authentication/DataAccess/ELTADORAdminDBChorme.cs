// extra using statements
using ELTADOR.Framework.DataServices;

using System.Security.Principal;

namespace ELTADOR.Security.Authentication.DataAccess
{
    public static partial class ELTADORAdminDB
    {
    }
}
