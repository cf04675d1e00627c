/*
 * Registers two empty main functions, Wait_0 and Opening_1, so whichever step runs does nothing.
 */
using Dd_LIB;

namespace RENSARIA
{
    /// <summary>
    /// オープニング
    /// </summary>
    public class OpeningTask : Task
    {
        public OpeningTask()
        {
            MainFunc = new taskMainFunc[2];
            MainFunc[0] = Wait_0;
            MainFunc[1] = Opening_1;
        }

        public void Wait_0()
        {

        }

        public void Opening_1()
        {

        }
    }
}
