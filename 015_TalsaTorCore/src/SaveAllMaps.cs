/*
 * Saves every map in the controller by running a SaveMap command for each, passing an empty string
 * and true. It returns true whatever the individual saves do.
 */
using TalsaTor.Interfaces;

namespace TalsaTor.Core
{
    public class SaveAllMaps : Command
    {
        #region attributes

        
        
        
        #endregion

        #region constructors

        public SaveAllMaps()
        {

        }
        #endregion
        public override bool Execute(IController controller)
        {
            foreach (var map in controller.Maps)
                controller.Execute(new SaveMap(map, "", true));
            return true;
        }
    }
}
