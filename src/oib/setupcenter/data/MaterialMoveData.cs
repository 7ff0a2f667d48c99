/*
 * Plain property holder for one movement; action is a bare int, so no enum in this type fixes its
 * meaning.
 */
using System;

namespace com.daltenor.oib.setupcenter.data
{
    /// <summary>
    /// One material movement.
    /// </summary>
    public class MaterialMoveData
    {
        public int action { get; set; }
        public String line { get; set; }
        public PackagingUnitLocation packagingUnitLocation { get; set; }
        public String setup { get; set; }
        public String source { get; set; }
        public DateTime timeStamp { get; set; }
    }
}
