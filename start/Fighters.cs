// Describes the fighters on the field for the screen printout.
using System.Collections.Generic;

namespace Start
{
    public static class Fighters
    {
        public static IEnumerable<string> Describe()
        {
            yield break;
        }
    }
}
