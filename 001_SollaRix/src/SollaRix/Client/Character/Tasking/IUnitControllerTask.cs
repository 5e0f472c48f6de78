using UnityEngine;

namespace SollaRix.Client.Character.Tasking
{
    /// <summary>
    /// Еще один способ описания процессов происходящих с юнитом.
    /// </summary>
	public interface IUnitControllerTask
    {
        /// <summary>
        /// Событие происходит сразу же после того как юнит получил задачу.
        /// </summary>
        void Start(UnitController unitController);

        /// <summary>
        /// Событие происходит повторно на каждый кадр, пока задача выполняется.
        /// </summary>
        void Update(UnitController unitController);

        /// <summary>
        /// Событие происходит после того, как задача была выполнена.
        /// </summary>
        void Stop(UnitController unitController);
    }
}
