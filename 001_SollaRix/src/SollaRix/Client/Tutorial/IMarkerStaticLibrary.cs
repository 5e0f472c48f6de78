/*
 * A marker store keyed by hash string, supporting get, add, remove, contains and clear, plus
 * enumeration of every stored marker.
 */
using System;
using System.Collections.Generic;

namespace SollaRix.Client.Tutorial
{
	public interface IMarkerStaticLibrary
	{
		#region Properties

		IEnumerable<IMarker> Markers { get; }

		#endregion

		#region Functions

		IMarker Get( String markerHash );
		void Add( IMarker marker );
		void Remove( IMarker marker );
		Boolean Contains( String markerHash );
		void Clear();

		#endregion
	}
}
