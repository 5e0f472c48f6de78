using System;
using ProtoBuf;
using SollaRix.Services.Attributes;
using SollaRix.Services.Enums.Network;
using SollaRix.Services.Interfaces;

namespace SollaRix.Services.Containers.Ultimates
{
	/// <summary>
	/// Implicit protobuf tags follow the alphabetical order of member names. The class name is also
	/// stored by DynamicType in the catalog entry, so renaming it breaks stored entries.
	/// </summary>
	[Serializable]
	[ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
	public sealed class SnawBallContainer : IUltimateDataContainer
	{
		#region fields

		/// <summary>
		/// Время восстановления после использования
		/// </summary>
		[DesignField]
		public float CoolDownTime;

		/// <summary>
		/// Стартовая скорость
		/// </summary>
		[DesignField]
		public float StartSpeed;

		/// <summary>
		/// Ускорения торможения
		/// </summary>
		[DesignField]
		public float Acceleration;

		/// <summary>
		/// Максимальная дистанция рывка
		/// </summary>
		[DesignField]
		public float Distance;

		/// <summary>
		/// Аддитивная дистанция после которой дистанция препятствия соответствующая
		///  силе удара будет наноситься дополнительно
		/// </summary>
		[DesignField]
		public float AdditionalTumbleDisatnce;

		#endregion fields

		#region interface IUltimateDataContainer

		[ProtoIgnore]
		public UltimateType UltimateType
		{
			// The class name spells the type differently from the returned enum member. Both
			// spellings must stay as they are.
			get { return UltimateType.SnowBall; }
		}

		[ProtoIgnore]
		TimeSpan IUltimateDataContainer.CooldownTime
		{
			get { return TimeSpan.FromSeconds(CoolDownTime); }
		}

		#endregion interface IUltimateDataContainer
		#region interface IContainer

		public string DebugMessage { get; set; }

		public OperationResult OpResult { get; set; }

		#endregion interface IContainer
	}
}
