/*
 * Adapter behind ISiplacePro that reads boards, recipes and lines from the OIB session in
 * oibSpiAccess and turns them into local data objects, and that forwards session connectivity
 * events and downloads to _eventHandler. oibSpiAccess must be assigned before any call.
 * RegisterCallback wires the session events, and those arrive later through the two private
 * handlers. Lookup results are converted by BoardElementHelper, RecipeHelper and LineHelper.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Asm.As.Oib.Client;
using Asm.As.Oib.SiplacePro.Proxy.Architecture.Objects;
using Asm.As.Oib.SiplacePro.Proxy.Business;
using Asm.As.Oib.SiplacePro.Proxy.Business.Objects;
using Asm.As.Oib.SiplacePro.Proxy.Types;
using com.daltenor.mes.proxy;
using com.daltenor.mes.proxy.business;
using com.daltenor.oib.linecontrol.data;
using com.daltenor.oib.monitoring.data;
using com.daltenor.oib.setupcenter.data;
using com.daltenor.oib.siplacepro.data;
using com.daltenor.oib.traceability.data;
using System.ServiceModel;
using Recipe = Asm.As.Oib.SiplacePro.Proxy.Business.Objects.Recipe;
using Line = Asm.As.Oib.SiplacePro.Proxy.Business.Objects.Line;
using Board = Asm.As.Oib.SiplacePro.Proxy.Business.Objects.Board;
using RecipeHelper = com.daltenor.oib.monitoring.data.RecipeHelper;

namespace com.daltenor.oib.siplacepro.service
{
    public class SiplacePro : ISiplacePro
    {
        /// <summary>
        /// Optional receiver for reconnect, disconnect and download notifications. Each use checks
        /// it for null, so if it is never set those notifications are simply dropped.
        /// </summary>
        public OIBEventHandler _eventHandler { get; set; }

        /// <summary>
        /// getPlacementForBoard and completeCheckinData read its Session with no null check, so it
        /// must be set before either is called.
        /// </summary>
        public OibSpiAccess oibSpiAccess { get; set; }

        /// <summary>
        /// Logs the adapter and proxy versions and then subscribes to the two connectivity events.
        /// Calling it twice adds the handlers twice, because += on an event stacks handlers, and
        /// each notification would then reach _eventHandler twice.
        /// </summary>
        public void RegisterCallback()
        {
            LogHandler.log("dalteNor-OIB", TraceEventType.Information, "subscribe SiplacePro events");
            try
            {
                // When the session is null, nothing is subscribed and nothing is logged about it.
                if (oibSpiAccess.Session != null)
                {
                    LogHandler.log("dalteNor-OIB", TraceEventType.Information, "SiplacePro Adapter Version: " + oibSpiAccess.Session.OibSiplaceProAdapterVersion);
                    LogHandler.log("dalteNor-OIB", TraceEventType.Information, "SiplacePro Proxy Version: " + oibSpiAccess.Session.OibSiplaceProProxyVersion);
                    oibSpiAccess.Session.ServiceUnreachable += SpiSessionOnServiceUnreachable;
                    oibSpiAccess.Session.ServiceReconnect += SpiSessionOnServiceReconnect;
                    LogHandler.log("dalteNor-OIB", TraceEventType.Information, "SiplacePro events subscribed ");
                }
            }
            catch (Exception e)
            {
                // Catches every exception, including the NullReferenceException raised when
                // oibSpiAccess is unset, so the caller never sees the failure.
                LogHandler.log("dalteNor-OIB", TraceEventType.Error, "Got exception during setting up Subcription mode: ", e);
            }
        }

        /// <summary>
        /// Handler for ServiceReconnect. The endpoint and comment arguments are not used.
        /// </summary>
        private void SpiSessionOnServiceReconnect(string endpoint, string comment)
        {
            LogHandler.log("dalteNor-OIB", TraceEventType.Error, "*** SERVICE RECONNECT ***");
            if (_eventHandler != null) _eventHandler.onServiceReconnect();
        }

        /// <summary>
        /// Handler for ServiceUnreachable. The endpoint and comment arguments are not used.
        /// </summary>
        private void SpiSessionOnServiceUnreachable(string endpoint, string comment)
        {
            LogHandler.log("dalteNor-OIB", TraceEventType.Error, "*** SERVICE UNREACHABLE ***");
            if (_eventHandler != null) _eventHandler.onServiceDisconnect();
        }


        /// <summary>
        /// Always returns a PlacementInfo with exactly one BoardElement, and only that element's
        /// board member is filled.
        /// </summary>
        public PlacementInfo getPlacementForBoard(string boardFullName)
        {
            LogHandler.log("dalteNor-OIB", TraceEventType.Information, ".NET get Board");
            var placement = new PlacementInfo();
            // The as cast yields null if the object found is not a Board. Exceptions thrown by
            // GetObject are not caught here and go to the caller.
            var board = oibSpiAccess.Session.GetObject(boardFullName, ObjectServerType.Board) as Board;
            var bes = new List<com.daltenor.oib.siplacepro.data.BoardElement>();

            var be = new com.daltenor.oib.siplacepro.data.BoardElement();
            be.board = BoardElementHelper.DoBoard(board);
            bes.Add(be);
                
            placement.boardElements = bes.ToArray();
            return placement;
        }

        /// <summary>
        /// Converts each of the recipe's board elements in order. An empty collection gives an
        /// empty array.
        /// </summary>
        internal static PlacementInfo GetPlacementForRecipe(Recipe recipe)
        {
            LogHandler.log("dalteNor-OIB", TraceEventType.Information, ".NET get Recipe");
            var placement = new PlacementInfo();
            var bes = new List<com.daltenor.oib.siplacepro.data.BoardElement>();
            try
            {
                // A null recipe throws here, and the catch below turns that into a null result.
                foreach (var elem in recipe.BoardElements)
                {
                    bes.Add(BoardElementHelper.DoBoardElement(elem));
                }
                placement.boardElements = bes.ToArray();
            }
            catch(Exception e)
            {
                LogHandler.log("dalteNor-OIB", TraceEventType.Error, "converting board information failed, can't continue properly", e);
                // Returns null instead of a partial list, so callers must check for null.
                return null;
            }
            return placement;
        }

        /// <summary>
        /// Fills recipeInfo and lineInfo on the same instance it was given and returns that
        /// instance. A null input returns null without calling the session.
        /// </summary>
        public CheckInData completeCheckinData(CheckInData checkinData)
        {
            LogHandler.log("dalteNor-OIB", TraceEventType.Information, "complete CheckInData");
            if (checkinData == null)
            {
                return null;
            }

            LogHandler.log("dalteNor-OIB", TraceEventType.Information, ".NET call getRecipe");
            // The as cast gives null when the name does not resolve to a Recipe, and that null is
            // handed on to RecipeHelper.
            var recipe = oibSpiAccess.Session.GetObject(checkinData.recipe, ObjectServerType.Recipe) as Recipe;
            checkinData.recipeInfo = RecipeHelper.get(recipe);

            LogHandler.log("dalteNor-OIB", TraceEventType.Information, ".NET call getLine");
            var line = oibSpiAccess.Session.GetObject(checkinData.lineName, ObjectServerType.Line) as Line;
            checkinData.lineInfo = LineHelper.get(line);
            LogHandler.log("dalteNor-OIB", TraceEventType.Information, "complete CheckInData finished");
            return checkinData;
        }

        /// <summary>
        /// Scans the line-control download map and returns the first key whose value has the same
        /// OID, or null when none matches.
        /// </summary>
        private static Identity GetStationIdentity(Asm.As.Oib.SiplacePro.Proxy.Business.Objects.DownloadData downloadData, ProductionDataManager pdm)
        {
            foreach (var identityDownloadDataKeyValuePair in pdm.LineControlData.DownloadData)
            {
                if (identityDownloadDataKeyValuePair.Value.OID == downloadData.OID)
                {
                    return identityDownloadDataKeyValuePair.Key;
                }
            }

            return null;
        }

        /// <summary>
        /// Only forwards the data to _eventHandler when one is set.
        /// </summary>
        internal void Download(com.daltenor.oib.linecontrol.data.DownloadData downloadData)
        {
            if (_eventHandler != null) _eventHandler.DownloadEvent(downloadData);

        }

        public LineChangeoverEventArgs getCurrentLineProductionData()
        {
            return null;
        }

    }
}
