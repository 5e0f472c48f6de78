/*
 * Common contract for ultimate tuning containers, exposing the ultimate kind and its cooldown;
 * ProtoIgnore keeps both computed members out of serialization.
 */
using System;
using ProtoBuf;
using SollaRix.Services.Interfaces;

namespace SollaRix.Services.Containers.Ultimates
{
	[ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
	public interface IUltimateDataContainer : IContainer
	{
		[ProtoIgnore]
		UltimateType UltimateType { get; }

		[ProtoIgnore]
		TimeSpan CooldownTime { get; }
	}

	/// <summary>
	/// Numbered from one, so a zero value names no ultimate.
	/// </summary>
	public enum UltimateType
	{
		Bomb = 1,

		Dash = 2,

		DestructiveLeap = 3,

		DisruptingRoar = 4,

		Flight = 5,

		Invisibility = 6,

		Rage = 7,

		ShieldBlock = 8,

		ShieldRush = 9,

		SnowBall = 10,

		TimeDilation = 11
	}
}
