/*
 * Adapts assignable delegates to IUnitControllerTask: Start, Update and Stop forward the
 * controller to the field with the same name, and unassigned fields are skipped. The explicit
 * interface implementations let the fields share the method names.
 */
using System;



namespace SollaRix.Client.Character.Tasking {

	public sealed class RelayUnitControllerTask : IUnitControllerTask {

		public Action<UnitController> Start;

		public Action<UnitController> Update;

		public Action<UnitController> Stop;


		void IUnitControllerTask.Start(UnitController unitController) { if(Start != null) { Start(unitController); } }

		void IUnitControllerTask.Update(UnitController unitController) { if(Update != null) { Update(unitController); } }

		void IUnitControllerTask.Stop(UnitController unitController) { if(Stop != null) { Stop(unitController); } }

	}

}
