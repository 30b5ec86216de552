/*
 * Event data naming a tile and its layer. The parameterless constructor leaves both properties
 * unset.
 */
using BruTile;
using System;
using TalsaTor.Interfaces;

namespace TalsaTor.Tiles {
    public class TileDownloadEventArgs : EventArgs {
        public TileDownloadEventArgs() {
        }

        public TileDownloadEventArgs(TileInfo ti, ILayer layer) {
            this.Tile = ti;
            this.Layer = layer;
        }

        public ILayer Layer { get; }
        public TileInfo Tile { get; }
    }

}
