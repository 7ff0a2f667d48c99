// Stand-in for the bus SDK: answers the board gatekeeper's requests of one line through the VirtualInkspotData delegate.
using System;
using System.Collections.Generic;
using Asm.As.Oib.SiplacePro.Proxy.Business.Objects;
using Asm.As.Oib.SiplacePro.Proxy.Types;
using www.siplace.com.OIB._2011._07.BoardGateKeeper.Contracts.Service;

namespace Asm.As.Oib.Client.CustomExtensions
{
    public class VirtualInkspotHandlerWrapper
    {
        private readonly OibSpiAccess _oibSpiAccess;
        private readonly string _lineFullPath;
        private string _currentRecipe;

        /// <summary>
        /// Registers itself with the board gatekeeper events, which hand it every BoardRequest.
        /// </summary>
        public VirtualInkspotHandlerWrapper(OibSpiAccess oibSpiAccess, OibSpiEvents oibSpiEvents, OibBoardGateKeeperEvents oibBoardGateKeeperEvents,
            OperatorNotificationManager operatorNotificationManager, string configuredLineFullPath)
        {
            _oibSpiAccess = oibSpiAccess;
            _lineFullPath = configuredLineFullPath;
            if (oibSpiEvents != null)
            {
                oibSpiEvents.RecipeSecifiedForStation += RecipeSecifiedForStation;
            }
            oibBoardGateKeeperEvents.Register(this);
        }

        public VirtualInkspotData VirtualInkspotData { get; set; }

        /// <summary>
        /// Fills in what the request lacks (the line's current recipe, a result with one
        /// SubPanelState per panel of the recipe's board, at least one), lets the delegate decide
        /// and answers the result it wrote.
        /// </summary>
        internal BoardRequestResult Answer(VirtualInkspotHandlerBoardRequest request)
        {
            if (request.RecipeFullPath == null)
            {
                request.RecipeFullPath = _currentRecipe;
            }
            if (request.BoardRequestResult == null)
            {
                request.BoardRequestResult = new BoardRequestResult();
            }
            var result = request.BoardRequestResult;
            if (result.VIHResult == null)
            {
                result.VIHResult = new VirtualInkspotHandlingData();
            }
            if (result.VIHResult.SubPanelStates == null)
            {
                var states = new List<SubPanelState>();
                foreach (var panelName in PanelNames(request.RecipeFullPath))
                {
                    states.Add(new SubPanelState { PanelName = panelName, Place = true, Reason = "" });
                }
                if (states.Count == 0)
                {
                    states.Add(new SubPanelState { PanelName = "1", Place = true, Reason = "" });
                }
                result.VIHResult.SubPanelStates = states.ToArray();
            }
            var handler = VirtualInkspotData;
            if (handler == null)
            {
                Console.WriteLine("VirtualInkspotHandler: no VirtualInkspotData delegate, request left undecided");
            }
            else
            {
                handler(request);
            }
            var barcode = request.BoardRequestData == null || request.BoardRequestData.Board == null ? null : request.BoardRequestData.Board.Barcode;
            Console.WriteLine("VirtualInkspotHandler: BoardRequest barcode='" + barcode + "' -> RequestResult='"
                + request.BoardRequestResult.RequestResult + "' Reason='" + request.BoardRequestResult.Reason + "'");
            return request.BoardRequestResult;
        }

        private void RecipeSecifiedForStation(object sender, RecipeSecifiedForStationEventArgs download)
        {
            var recipe = download.ProductionScheduleElement == null ? null : download.ProductionScheduleElement.Recipe;
            if (recipe != null && recipe.Setup != null && recipe.Setup.Line != null && recipe.Setup.Line.FullPath == _lineFullPath)
            {
                _currentRecipe = recipe.FullPath;
            }
        }

        /// <summary>
        /// The panels of the produced side of the recipe's first board.
        /// </summary>
        private IEnumerable<string> PanelNames(string recipeFullPath)
        {
            var names = new List<string>();
            var recipe = recipeFullPath == null || _oibSpiAccess == null ? null : _oibSpiAccess.Session.GetObject(recipeFullPath, ObjectServerType.Recipe) as Recipe;
            if (recipe == null || recipe.BoardElements == null || recipe.BoardElements.Count == 0 || recipe.BoardElements[0].Board == null)
            {
                return names;
            }
            var element = recipe.BoardElements[0];
            var side = element.BoardSideProduced == BoardSideType.Bottom ? element.Board.BottomSide : element.Board.TopSide;
            if (side != null && side.ChildPanels != null)
            {
                foreach (var panel in side.ChildPanels.Values)
                {
                    names.Add(panel.Name);
                }
            }
            return names;
        }
    }
}
