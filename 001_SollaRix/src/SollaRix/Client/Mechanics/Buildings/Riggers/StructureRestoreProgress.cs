/*
 * Tracks one structure's repair countdown; Remains may fall below zero, so Elapsed can then exceed
 * Required.
 */
using System;

namespace SollaRix.Client.Mechanics.Buildings.Riggers
{
    public sealed class StructureRestoreProgress
    {
        public int ClientId;
        public int CatalogId;
        public TimeSpan Remains;

        public TimeSpan Required;   // for ui

        public TimeSpan Elapsed { get { return Required - Remains; } }

        public bool IsFinished { get { return Remains <= TimeSpan.Zero; } }
    }
}
