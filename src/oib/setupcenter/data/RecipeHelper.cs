/*
 * Maps a SiplacePro recipe to the local Recipe. The setup name is kept, the full path is stored as
 * the recipe name, and the board elements are converted by BoardElementHelper; a null recipe maps
 * to null.
 */
using com.daltenor.oib.siplacepro.data;
using Asm.As.Oib.SiplacePro.Proxy.Business.Objects;
using Asm.As.Oib.SiplacePro.Proxy.Database.TableClasses;
using Asm.As.Oib.SiplacePro.Proxy.Architecture.Interfaces;

namespace com.daltenor.oib.setupcenter.data
{
    public class RecipeHelper
    {
        public static com.daltenor.oib.siplacepro.data.Recipe get(Asm.As.Oib.SiplacePro.Proxy.Business.Objects.Recipe recipe)
        {
            if (recipe == null) return null;
            return new com.daltenor.oib.siplacepro.data.Recipe()
            {
                boardElements = siplacepro.BoardElementHelper.get(recipe.BoardElements),
                setupName = recipe.SetupName,
                recipeName = recipe.FullPath,
            };
        }
    }
}
