/*
 * Joins ways into polylines by matching shared end nodes. Consolidate wraps each way in an
 * OsmConsolidatedPolyline, sends closed ones straight to the closed list and indexes open ones
 * under both end node IDs in wayEndings. It then merges each pair meeting at a node, either
 * re-indexing the joined result or closing it. Finally it reports what remains as open polylines.
 * The two fields hold one run's state and are replaced on each Consolidate call, so an instance
 * handles one consolidation at a time.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Text;
using log4net;
using Wintellect.PowerCollections;

namespace Valtenor.OsmLibrary.Utilities
{
    public class WaysToPolylinesConsolidator
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(WaysToPolylinesConsolidator));


        /// <summary>
        /// Null until Consolidate has run; afterwards it holds the last result, which
        /// ConsolidatedPolylines also returns.
        /// </summary>
        private OpenClosedConsolidatedPolylines consolidatedPolylines;
        /// <summary>
        /// Maps an end node ID to the open candidates ending there; duplicate values are allowed,
        /// so a polyline whose two ends share a node is listed twice under that key.
        /// </summary>
        private MultiDictionary<int, OsmConsolidatedPolyline> wayEndings;

        public OpenClosedConsolidatedPolylines ConsolidatedPolylines
        {
            get
            {
                return consolidatedPolylines;
            }
        }

        /// <summary>
        /// Each call discards earlier results; an empty way list yields empty closed and open
        /// collections.
        /// </summary>
        public OpenClosedConsolidatedPolylines Consolidate(IList<OsmWay> waysToConsolidate)
        {
            consolidatedPolylines = new OpenClosedConsolidatedPolylines();

            wayEndings = new MultiDictionary<int, OsmConsolidatedPolyline>(true);
            foreach (OsmWay way in waysToConsolidate)
            {
                AddWay(way);
            }
            PerformConsolidation();
            return consolidatedPolylines;
        }



        private void AddWay(OsmWay way)
        {
            OsmConsolidatedPolyline polyline = new OsmConsolidatedPolyline(way);
            AddCandidatePolyline(polyline);
        }

        private void PerformConsolidation()
        {
            if (log.IsDebugEnabled)
            {
                log.DebugFormat("PerformConsolidation ({0} already closed polylines)",
                    this.consolidatedPolylines.ClosedPolylines.Count);
            }
            // Merging must finish first, since collecting open polylines requires exactly one
            // candidate per remaining node.
            MergeCandidatesThatCanBeMerged();
            AddOpenAreasToASeparateList();

            if (log.IsDebugEnabled)
            {
                log.DebugFormat("PerformConsolidation finished ({0} closed areas, {1} still open)",
                    this.consolidatedPolylines.ClosedPolylines.Count, this.consolidatedPolylines.OpenPolylines.Count);
                log.Debug("Open areas:");
            }

        }


        private void AddOpenAreasToASeparateList()
        {
            List<int> nodes = new List<int>(this.wayEndings.Keys);

            foreach (int nodeId in nodes)
            {
                if (this.wayEndings.ContainsKey(nodeId))
                {
                    // Any remaining node with other than one candidate throws
                    // InvalidOperationException.
                    if (this.wayEndings[nodeId].Count != 1)
                    {
                        throw new InvalidOperationException("This should never happen");
                    }
                    foreach (OsmConsolidatedPolyline polyline in this.wayEndings[nodeId])
                    {
                        // An open polyline is met once per endpoint; the open set keeps a single
                        // copy.
                        this.consolidatedPolylines.AddOpenPolyline(polyline);
                    }
                }
            }
        }



        private void MergeCandidatesThatCanBeMerged()
        {
            // Keys are copied because merging removes and re-adds entries during the loop; the
            // ContainsKey check skips nodes whose candidates were already merged away. A merged
            // polyline re-indexed under a node later in the snapshot is merged again when that
            // node is reached.
            List<int> nodes = new List<int>(this.wayEndings.Keys);

            foreach (int nodeId in nodes)
            {
                if (this.wayEndings.ContainsKey(nodeId))
                {
                    ICollection<OsmConsolidatedPolyline> conflictingCandidates = this.wayEndings[nodeId];
                    // More than two candidates at one node form a branch. Elimination may drop
                    // polylines contained in others; if more than two still remain, a
                    // WaysToPolylinesConsolidatorException naming the node is thrown.
                    if (conflictingCandidates.Count > 2 && !TryToEliminateConflictingCandidates(conflictingCandidates, nodeId))
                    {
                        // *** this happens whenever there are more than 2 ways
                        // *** going out of one node. in that case there is a conflict
                        // *** with more than one area candidate.
                        string logMessage = string.Format(CultureInfo.InvariantCulture, "More than two candidates are connected to the same OSM node (id={0})", nodeId);
                        if (log.IsDebugEnabled)
                        {
                            StringBuilder message = new StringBuilder(logMessage);
                            message.Append(". Conflicting polylines:");
                            foreach (OsmConsolidatedPolyline p in conflictingCandidates)
                            {
                                message.AppendFormat("({0}) ", p.WriteAllWayIds());
                            }
                            log.Debug(message);
                        }

                        throw new WaysToPolylinesConsolidatorException(logMessage);
                    }
                    // A node with a single candidate is a free end and is left for the open list.
                    if (conflictingCandidates.Count == 2)
                    {
                        MergeTwoAreaCandidatesWithCommonNode(nodeId);
                    }
                }
            }
        }


        /// <summary>
        /// Drops any candidate that another candidate Contains at the shared node, removing it from
        /// wayEndings so it ends up in neither output list. Returns true once no more than two
        /// remain. The inner loop stops as soon as two are left, so the outer loop then finishes
        /// without further removals.
        /// </summary>
        private bool TryToEliminateConflictingCandidates(ICollection<OsmConsolidatedPolyline> conflictingCandidates, int commonNodeId)
        {
            // *** this check is needed since areas made from closed ways are considered open now,
            // *** and the code should handle them expecting that there can be only two candidates connected.
            // *** If there are 3 ways going out of a node; two are open and one is closed, the closed one must
            // *** be put aside, to two open should be left.
            List<OsmConsolidatedPolyline> newCandidates = new List<OsmConsolidatedPolyline>(conflictingCandidates);

            for (int i = 0; i < newCandidates.Count; i++)
            {
                for (int j = 0; j < newCandidates.Count && newCandidates.Count > 2; j++)
                {
                    if (i != j)
                    {
                        if (newCandidates[i].Contains(newCandidates[j], commonNodeId))
                        {
                            OsmConsolidatedPolyline polylineToRemove = newCandidates[j];
                            newCandidates.RemoveAt(j);
                            RemoveCandidateFromDictionary(polylineToRemove);
                            // The candidates behind the removed one move down a place, so the
                            // indices past it step back with them.
                            if (j < i)
                            {
                                i--;
                            }
                            j--;
                        }
                    }
                }
            }

            return newCandidates.Count <= 2;
        }


        private void AddCandidatePolyline(OsmConsolidatedPolyline candidatePolyline)
        {
            // Closed polylines never enter wayEndings, and this also holds for merged results that
            // become closed.
            if (candidatePolyline.IsClosed)
            {
                AreaIsNowClosed(candidatePolyline);
            }
            else
            {
                AddAreaToDictionary(candidatePolyline);
            }
        }


        private void AddCandidateToAnother(OsmConsolidatedPolyline candidate1, OsmConsolidatedPolyline candidate2)
        {
            // candidate2 is combined into candidate1, and only candidate1 is re-added, so
            // candidate2 no longer exists as a separate polyline.
            candidate1.Combine(candidate2);
            AddCandidatePolyline(candidate1);
        }


        /// <summary>
        /// Indexed under both ends so a neighbour can be found from either side.
        /// </summary>
        private void AddAreaToDictionary(OsmConsolidatedPolyline candidate)
        {
            this.wayEndings.Add(candidate.StartingNodeId, candidate);
            this.wayEndings.Add(candidate.EndingNodeId, candidate);
        }


        private void AreaIsNowClosed(OsmConsolidatedPolyline consolidatedPolyline)
        {
            this.consolidatedPolylines.AddClosedPolyline(consolidatedPolyline);
        }


        /// <summary>
        /// Both candidates are unindexed first, then joined according to which of their ends match.
        /// Example: A runs 1→5 and B runs 9→5, so their ending nodes meet at 5; B is reversed to
        /// run from 5 and combined into A. If no pairing of ends matches, InvalidOperationException
        /// is thrown.
        /// </summary>
        private void MergeTwoAreaCandidatesWithCommonNode(int commonNodeId)
        {
            OsmConsolidatedPolyline[] candidates = new OsmConsolidatedPolyline[2];
            int position = 0;
            foreach (OsmConsolidatedPolyline poly in this.wayEndings[commonNodeId])
            {
                // Guards against more than two entries under the node.
                if (position >= 2)
                {
                    throw new InvalidOperationException("This should never happen");
                }
                candidates[position++] = poly;
            }

            foreach (OsmConsolidatedPolyline poly in candidates)
            {
                // Removal uses the candidates' current end IDs, so it has to run before Reverse or
                // Combine can change them.
                this.RemoveCandidateFromDictionary(poly);
            }

            if (candidates[0] == candidates[1])
            {
                // *** in this case the polyline is closed! the same element was placed
                // *** into the dictionary twice as it has a circular look!
                AreaIsNowClosed(candidates[0]);
            }
            else
            {
                if (candidates[0].EndingNodeId == candidates[1].StartingNodeId)
                {
                    AddCandidateToAnother(candidates[0], candidates[1]);
                }
                else
                {
                    if (candidates[1].EndingNodeId == candidates[0].StartingNodeId)
                    {
                        AddCandidateToAnother(candidates[1], candidates[0]);
                    }
                    else
                    {
                        if (candidates[0].EndingNodeId == candidates[1].EndingNodeId)
                        {
                            candidates[1].Reverse();
                            AddCandidateToAnother(candidates[0], candidates[1]);
                        }
                        else
                        {
                            if (candidates[0].StartingNodeId == candidates[1].StartingNodeId)
                            {
                                candidates[0].Reverse();
                                AddCandidateToAnother(candidates[0], candidates[1]);
                            }
                            else
                            {
                                throw new InvalidOperationException("This should never happen");
                            }
                        }
                    }
                }
            }
        }


        private void RemoveCandidateFromDictionary(OsmConsolidatedPolyline candidate)
        {
            this.wayEndings.Remove(candidate.StartingNodeId, candidate);
            this.wayEndings.Remove(candidate.EndingNodeId, candidate);
        }

    }
}
