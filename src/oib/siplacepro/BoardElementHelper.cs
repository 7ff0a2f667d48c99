/*
 * Copies SiplacePro board structures from the OIB proxy objects into the daltenor data classes.
 * Conversion runs top down: a board element yields its board and produced side, a board yields its
 * top and bottom sides, each side yields its placements and child panel matrices, and each matrix
 * yields its panel, which again holds placements and child matrices. Nested panels are therefore
 * walked recursively. Null inputs mostly map to null outputs, and most steps write an Information
 * or Verbose log entry.
 */
using System.Collections.Generic;
using System.Linq;
using com.daltenor.mes.proxy;
using System.Diagnostics;

namespace com.daltenor.oib.siplacepro
{
    public class BoardElementHelper
    {
        /// <summary>
        /// Keeps the order of the proxy list. An empty list gives an empty array, while a null list
        /// gives null.
        /// </summary>
        public static com.daltenor.oib.siplacepro.data.BoardElement[] get(Asm.As.Oib.SiplacePro.Proxy.Architecture.Collections.ListProxy<Asm.As.Oib.SiplacePro.Proxy.Business.Objects.BoardElement> listProxy)
        {
            if (listProxy == null)
                return null;

            List<com.daltenor.oib.siplacepro.data.BoardElement> l = new List<com.daltenor.oib.siplacepro.data.BoardElement>();
            foreach(Asm.As.Oib.SiplacePro.Proxy.Business.Objects.BoardElement boardElement in listProxy)
            {
                l.Add(get(boardElement));
            }
            return l.ToArray();
        }

        /// <summary>
        /// Has the same body as DoBoardElement. A null boardElement throws NullReferenceException
        /// because it is used without a check. producedSide holds the enum member's name from
        /// ToString.
        /// </summary>
        public static com.daltenor.oib.siplacepro.data.BoardElement get(Asm.As.Oib.SiplacePro.Proxy.Business.Objects.BoardElement boardElement)        
        {
            LogHandler.log("dalteNor-OIB", TraceEventType.Information, "doBoardElement ");
            com.daltenor.oib.siplacepro.data.BoardElement result = new com.daltenor.oib.siplacepro.data.BoardElement();
            result.board = DoBoard(boardElement.Board);
            result.producedSide = boardElement.BoardSideProduced.ToString();

            return result;
        }

        public static com.daltenor.oib.siplacepro.data.BoardElement DoBoardElement(Asm.As.Oib.SiplacePro.Proxy.Business.Objects.BoardElement boardElement)        
        {
            LogHandler.log("dalteNor-OIB", TraceEventType.Information, "doBoardElement ");
            com.daltenor.oib.siplacepro.data.BoardElement result = new com.daltenor.oib.siplacepro.data.BoardElement();
            result.board =DoBoard( boardElement.Board );
            result.producedSide = boardElement.BoardSideProduced.ToString();

            return result;
        }


        /// <summary>
        /// A missing top or bottom side is logged and stored as null. Only FullPath is copied into
        /// the result; Name appears only in log text.
        /// </summary>
        public static com.daltenor.oib.siplacepro.data.Board DoBoard(Asm.As.Oib.SiplacePro.Proxy.Business.Objects.Board board)
        {
            if (board == null)
            {
                LogHandler.log("dalteNor-OIB", TraceEventType.Information, "doBoard: board is null");
                return null;
            }
            LogHandler.log("dalteNor-OIB", TraceEventType.Information, "doBoard " + board.Name);
            com.daltenor.oib.siplacepro.data.Board b = new com.daltenor.oib.siplacepro.data.Board();
            b.fullPath = board.FullPath;
            if (board.TopSide == null)
                LogHandler.log("dalteNor-OIB", TraceEventType.Information, "TopSide of board " + board.Name + " is null");
            if (board.BottomSide == null)
                LogHandler.log("dalteNor-OIB", TraceEventType.Information, "BottomSide of board " + board.Name + " is null");

            b.topSide = DoBoardside(board.TopSide);
            b.bottomSide = DoBoardside(board.BottomSide);
            return b;
        }


        /// <summary>
        /// ChildPanels is used without a null check, so a side whose ChildPanels is null throws. An
        /// empty collection gives null childpanels, not an empty array.
        /// </summary>
        public static com.daltenor.oib.siplacepro.data.BoardSide DoBoardside(Asm.As.Oib.SiplacePro.Proxy.Business.Objects.BoardSide boardSide)
        {
            if (boardSide == null)
                return null;
            LogHandler.log("dalteNor-OIB", TraceEventType.Information, "doBoardSide " + boardSide.BoardSideType);
            com.daltenor.oib.siplacepro.data.BoardSide bs = new com.daltenor.oib.siplacepro.data.BoardSide();
            bs.placements = DoPlacementList(boardSide.PlacementList);
            bs.childpanels = DoChildPanels(boardSide.ChildPanels.Values);
           
            return bs;
        }

        /// <summary>
        /// Null and empty input both return null, so callers must read a null array as "no child
        /// panels".
        /// </summary>
        public static com.daltenor.oib.siplacepro.data.PanelMatrix[] DoChildPanels(ICollection<Asm.As.Oib.SiplacePro.Proxy.Business.Objects.PanelMatrix> matrix)
        {
            if (matrix == null || matrix.Count == 0)
                return null;

            List<com.daltenor.oib.siplacepro.data.PanelMatrix> l = new List<com.daltenor.oib.siplacepro.data.PanelMatrix>();
            foreach (Asm.As.Oib.SiplacePro.Proxy.Business.Objects.PanelMatrix m in matrix)
            {
                l.Add(DoPanelMatrix(m));
            }
            return l.ToArray();
        }

        public static com.daltenor.oib.siplacepro.data.PanelMatrix DoPanelMatrix(Asm.As.Oib.SiplacePro.Proxy.Business.Objects.PanelMatrix panelmatrix)
        {
            if (panelmatrix == null)
                return null;

            com.daltenor.oib.siplacepro.data.PanelMatrix pm = new com.daltenor.oib.siplacepro.data.PanelMatrix();

            LogHandler.log("dalteNor-OIB", TraceEventType.Verbose, "Panelmatrix name " + panelmatrix.Name);

            pm.name = panelmatrix.Name;
            pm.panel = DoPanel(panelmatrix.Panel);

            return pm;
        }

        /// <summary>
        /// Recursion goes through DoChildPanels, so the returned tree is as deep as the panel
        /// nesting in the proxy data.
        /// </summary>
        public static com.daltenor.oib.siplacepro.data.Panel DoPanel(Asm.As.Oib.SiplacePro.Proxy.Business.Objects.Panel panel)
        {
            if (panel == null)
                return null;

            return new com.daltenor.oib.siplacepro.data.Panel()
            {
                name = panel.Name,
                placements = DoPlacementList(panel.PlacementList),
                childPanels = DoChildPanels(panel.ChildPanels.Values)
            };
        }


        /// <summary>
        /// Same logic as DoChildPanels, but as an instance method taking a List.
        /// </summary>
        private com.daltenor.oib.siplacepro.data.PanelMatrix[] DoPanelMatrixList(List<Asm.As.Oib.SiplacePro.Proxy.Business.Objects.PanelMatrix> matrixList)
        {
            if (matrixList == null || matrixList.Count == 0)
                return null;

            List<com.daltenor.oib.siplacepro.data.PanelMatrix> l = new List<com.daltenor.oib.siplacepro.data.PanelMatrix>();
            {

                foreach(Asm.As.Oib.SiplacePro.Proxy.Business.Objects.PanelMatrix matrix in matrixList)
                {
                    l.Add( DoPanelMatrix(matrix) );
                }
            }
            return l.ToArray();
        }



        /// <summary>
        /// Placements without a Component are skipped, so the result can be shorter than
        /// ComponentPlacements: 5 placements with 2 lacking a component give 3 entries. The skip is
        /// logged only when RefDesignator is set. Unlike DoChildPanels, an empty list yields an
        /// empty array, not null.
        /// </summary>
        private static com.daltenor.oib.siplacepro.data.Placement[] DoPlacementList(Asm.As.Oib.SiplacePro.Proxy.Business.Objects.PlacementList placementlist)
        {
            if (placementlist == null)
                return null;

            List<com.daltenor.oib.siplacepro.data.Placement> l = new List<com.daltenor.oib.siplacepro.data.Placement>();
            com.daltenor.oib.siplacepro.data.Placement pl;
            foreach (Asm.As.Oib.SiplacePro.Proxy.Business.Objects.ComponentPlacement component in placementlist.ComponentPlacements.Values)
            {
                pl = new com.daltenor.oib.siplacepro.data.Placement();
                pl.refDesignator = component.RefDesignator;
                if (component.Component == null)
                {
                    if (component.RefDesignator != null)
                        LogHandler.log("dalteNor-OIB", TraceEventType.Verbose, "skip designator " + component.RefDesignator + " because it's component is null");
                    continue;
                }
                pl.componentName =component.Component.Name;
                pl.omit = component.Omit;
                l.Add(pl);
            }

            return l.ToArray();
        }
    }
}
