/*
 * Converts four message types to and from the protobuf wire format through protobuf-net: a
 * social-network binding response (only its reader is here), a profile update, and two debug
 * records about boosts and online sessions. Each Write emits a field header and then the value,
 * and skips most properties when they are null or zero. Each Read loops over incoming field
 * headers, fills the property that matches each number, and skips numbers it does not know. Reads
 * create their target object only when needed and register it with the reader, so an instance
 * passed in is filled in place and an empty message still yields a fresh object. Each Write and
 * Read pair must agree on field numbers and on the enum wire tables.
 */
using ProtoBuf.Meta;

public sealed partial class NetworkContainersSerializer : TypeModel
{
	/// <summary>
	/// Reads a SetSocialNetworkIdResponseContainer with field 1 DebugMessage, 2 OpResult, 3
	/// PlayerId, 4 PlayerName, 5 Result and 6 SocialNetwork. When value is non-null, each field
	/// read overwrites the matching property in place. Each branch simply assigns, so if a field
	/// number repeats in one message, the last occurrence wins.
	/// </summary>
	private static global::SollaRix.Services.Containers.Credentials.SetSocialNetworkIdResponseContainer Read(global::SollaRix.Services.Containers.Credentials.SetSocialNetworkIdResponseContainer value, global::ProtoBuf.ProtoReader source)
	{
		global::SollaRix.Services.Enums.Network.OperationResult opResult;
		global::SollaRix.Services.Containers.Credentials.SocialNetworkIdResponseType responseType;
		global::SollaRix.Services.Enums.Credentials.SocialNetworks socialNetwork;
		int fieldNumber;
		// ReadFieldHeader returns the next field number, and a value of zero or less ends the loop
		// at the end of this message. Fields may arrive in any order because each one is
		// dispatched on its own.
		while ((fieldNumber = source.ReadFieldHeader()) > 0)
		{
			string s;
			// The nested checks test the number against 1 through 6 in turn. Only a number that
			// matches none of them reaches the innermost branch.
			if (fieldNumber != 1)
			{
				int nonEnumResult;
				if (fieldNumber != 2)
				{
					if (fieldNumber != 3)
					{
						if (fieldNumber != 4)
						{
							if (fieldNumber != 5)
							{
								if (fieldNumber != 6)
								{
									// An unrecognised field number is skipped, not rejected. The
									// object is still created first, so a message that holds only
									// unknown fields returns a non-null instance.
									if (value == null)
									{
										global::SollaRix.Services.Containers.Credentials.SetSocialNetworkIdResponseContainer result = new global::SollaRix.Services.Containers.Credentials.SetSocialNetworkIdResponseContainer();
										// NoteObject registers the new instance with the reader
										// before any property is set. Every creation point in this
										// file follows the same pattern.
										global::ProtoBuf.ProtoReader.NoteObject(result, source);
										value = result;
									}
									source.SkipField();
								}
								else
								{
									if (value == null)
									{
										global::SollaRix.Services.Containers.Credentials.SetSocialNetworkIdResponseContainer result3 = new global::SollaRix.Services.Containers.Credentials.SetSocialNetworkIdResponseContainer();
										global::ProtoBuf.ProtoReader.NoteObject(result3, source);
										value = result3;
									}
									// SocialNetwork wire numbers are 0 Facebook, 1 GooglePlus and 2
									// GameCenter. They are part of the wire format, so
									// renumbering the enum must not change this table.
									nonEnumResult = source.ReadInt32();
									switch (nonEnumResult)
									{
									case 0:
										socialNetwork = global::SollaRix.Services.Enums.Credentials.SocialNetworks.Facebook;
										break;

									case 1:
										socialNetwork = global::SollaRix.Services.Enums.Credentials.SocialNetworks.GooglePlus;
										break;

									case 2:
										socialNetwork = global::SollaRix.Services.Enums.Credentials.SocialNetworks.GameCenter;
										break;

									default:
										// An integer outside 0–2 goes to ThrowEnumException. The
										// default assignment after it exists only so the local is
										// definitely assigned on every path.
										source.ThrowEnumException(typeof(global::SollaRix.Services.Enums.Credentials.SocialNetworks), nonEnumResult);
										socialNetwork = default(global::SollaRix.Services.Enums.Credentials.SocialNetworks);
										break;
									}
									value.SocialNetwork = socialNetwork;
								}
							}
							else
							{
								if (value == null)
								{
									global::SollaRix.Services.Containers.Credentials.SetSocialNetworkIdResponseContainer result5 = new global::SollaRix.Services.Containers.Credentials.SetSocialNetworkIdResponseContainer();
									global::ProtoBuf.ProtoReader.NoteObject(result5, source);
									value = result5;
								}
								// The response type arrives as an int32 varint and is translated
								// member by member, not cast.
								nonEnumResult = source.ReadInt32();
								// Wire numbers 0–4 are fixed per member by this switch, not by the
								// enum's declared order. Wire 2 is UnknownError and
								// 3 is AccountRebinded, so both ends must keep this exact
								// table.
								switch (nonEnumResult)
								{
								case 0:
									responseType = global::SollaRix.Services.Containers.Credentials.SocialNetworkIdResponseType.Success;
									break;

								case 1:
									responseType = global::SollaRix.Services.Containers.Credentials.SocialNetworkIdResponseType.AlreadyExist;
									break;

								case 2:
									responseType = global::SollaRix.Services.Containers.Credentials.SocialNetworkIdResponseType.UnknownError;
									break;

								case 3:
									responseType = global::SollaRix.Services.Containers.Credentials.SocialNetworkIdResponseType.AccountRebinded;
									break;

								case 4:
									responseType = global::SollaRix.Services.Containers.Credentials.SocialNetworkIdResponseType.DeviceRebinded;
									break;

								default:
									// An unknown response number such as 5 or -1 ends up here,
									// with the same definite-assignment pattern as the
									// social-network switch.
									source.ThrowEnumException(typeof(global::SollaRix.Services.Containers.Credentials.SocialNetworkIdResponseType), nonEnumResult);
									responseType = default(global::SollaRix.Services.Containers.Credentials.SocialNetworkIdResponseType);
									break;
								}
								value.Result = responseType;
							}
						}
						else
						{
							if (value == null)
							{
								global::SollaRix.Services.Containers.Credentials.SetSocialNetworkIdResponseContainer result7 = new global::SollaRix.Services.Containers.Credentials.SetSocialNetworkIdResponseContainer();
								global::ProtoBuf.ProtoReader.NoteObject(result7, source);
								value = result7;
							}
							// Only a non-null string replaces PlayerName, so the property
							// otherwise keeps whatever it held before this read.
							s = source.ReadString();
							if (s != null)
							{
								value.PlayerName = s;
							}
						}
					}
					else
					{
						if (value == null)
						{
							global::SollaRix.Services.Containers.Credentials.SetSocialNetworkIdResponseContainer result9 = new global::SollaRix.Services.Containers.Credentials.SetSocialNetworkIdResponseContainer();
							global::ProtoBuf.ProtoReader.NoteObject(result9, source);
							value = result9;
						}
						// PlayerId is taken as read with no range check, so zero and negative
						// numbers are accepted.
						nonEnumResult = source.ReadInt32();
						value.PlayerId = nonEnumResult;
					}
				}
				else
				{
					if (value == null)
					{
						global::SollaRix.Services.Containers.Credentials.SetSocialNetworkIdResponseContainer result11 = new global::SollaRix.Services.Containers.Credentials.SetSocialNetworkIdResponseContainer();
						global::ProtoBuf.ProtoReader.NoteObject(result11, source);
						value = result11;
					}
					// OpResult wire numbers here are 0 Nop, 1 Ok, 2 Error, 3
					// Warning, the same table every writer in this file uses.
					nonEnumResult = source.ReadInt32();
					switch (nonEnumResult)
					{
					case 0:
						opResult = global::SollaRix.Services.Enums.Network.OperationResult.Nop;
						break;

					case 1:
						opResult = global::SollaRix.Services.Enums.Network.OperationResult.Ok;
						break;

					case 2:
						opResult = global::SollaRix.Services.Enums.Network.OperationResult.Error;
						break;

					case 3:
						opResult = global::SollaRix.Services.Enums.Network.OperationResult.Warning;
						break;

					default:
						// The reader rejects any OpResult number above 3 or below 0. The
						// assignment keeps the local definitely assigned.
						source.ThrowEnumException(typeof(global::SollaRix.Services.Enums.Network.OperationResult), nonEnumResult);
						opResult = default(global::SollaRix.Services.Enums.Network.OperationResult);
						break;
					}
					value.OpResult = opResult;
				}
			}
			else
			{
				if (value == null)
				{
					global::SollaRix.Services.Containers.Credentials.SetSocialNetworkIdResponseContainer result13 = new global::SollaRix.Services.Containers.Credentials.SetSocialNetworkIdResponseContainer();
					global::ProtoBuf.ProtoReader.NoteObject(result13, source);
					value = result13;
				}
				// Field 1 carries DebugMessage as a length-delimited string. A null result leaves
				// the property unchanged.
				s = source.ReadString();
				if (s != null)
				{
					value.DebugMessage = s;
				}
			}
		}
		// This runs when the loop never executed a branch, for example on an empty message. A
		// caller that passed null still gets a new registered instance, never null.
		if (value == null)
		{
			global::SollaRix.Services.Containers.Credentials.SetSocialNetworkIdResponseContainer result15 = new global::SollaRix.Services.Containers.Credentials.SetSocialNetworkIdResponseContainer();
			global::ProtoBuf.ProtoReader.NoteObject(result15, source);
			value = result15;
		}
		return value;
	}
	/// <summary>
	/// Writes an UpdateProfileContainer as field 1 DebugMessage, 2 Id, 3 Login, 4 OpResult and 5
	/// ProfileState, the numbers the matching Read below dispatches on. Fields go out in ascending
	/// number order.
	/// </summary>
	private static void Write(global::SollaRix.Services.Containers.Credentials.UpdateProfileContainer value, global::ProtoBuf.ProtoWriter dest)
	{
		string debugMessage = value.DebugMessage;
		// A null DebugMessage emits nothing at all, not even a header. The reader then never
		// assigns the property.
		if (debugMessage != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.ProtoWriter.WriteString(debugMessage, dest);
		}
		int id = value.Id;
		// An Id of 0 is omitted. Read only assigns fields it sees, so on a round trip Id stays at
		// whatever a freshly constructed UpdateProfileContainer holds. For example, Id 0 produces
		// no bytes and 7 produces header 2 followed by varint 7.
		if (id != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(id, dest);
		}
		string login = value.Login;
		if (login != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.ProtoWriter.WriteString(login, dest);
		}
		global::SollaRix.Services.Enums.Network.OperationResult opResult = value.OpResult;
		// The test compares against the enum's zero value, so whichever member has underlying
		// value 0 is left out of the output. The reader then leaves OpResult at its initial value.
		if (opResult != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
			// Each member is mapped to a fixed wire number, independent of the enum's numeric
			// values. Changing the enum's values therefore does not change the bytes.
			switch (opResult)
			{
			case global::SollaRix.Services.Enums.Network.OperationResult.Nop:
				global::ProtoBuf.ProtoWriter.WriteInt32(0, dest);
				break;

			case global::SollaRix.Services.Enums.Network.OperationResult.Ok:
				global::ProtoBuf.ProtoWriter.WriteInt32(1, dest);
				break;

			case global::SollaRix.Services.Enums.Network.OperationResult.Error:
				global::ProtoBuf.ProtoWriter.WriteInt32(2, dest);
				break;

			case global::SollaRix.Services.Enums.Network.OperationResult.Warning:
				global::ProtoBuf.ProtoWriter.WriteInt32(3, dest);
				break;

			default:
				// This handles a value that is none of the four named members, such as an integer
				// cast to OperationResult. It is reported as an error, not written.
				global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, opResult);
				break;
			}
		}
		// A nonzero ProfileState is written as an int32 varint. A negative one is still written
		// and, being sign-extended, takes ten bytes on the wire.
		int profileState = value.ProfileState;
		if (profileState != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(profileState, dest);
		}
	}
	/// <summary>
	/// Reads an UpdateProfileContainer using the same five field numbers as the writer above.
	/// Properties absent from the message keep their current values.
	/// </summary>
	private static global::SollaRix.Services.Containers.Credentials.UpdateProfileContainer Read(global::SollaRix.Services.Containers.Credentials.UpdateProfileContainer value, global::ProtoBuf.ProtoReader source)
	{
		global::SollaRix.Services.Enums.Network.OperationResult opResult;
		int fieldNumber;
		// The loop runs until the reader reports no further field in this message.
		while ((fieldNumber = source.ReadFieldHeader()) > 0)
		{
			string s;
			if (fieldNumber != 1)
			{
				if (fieldNumber != 2)
				{
					int nonEnumResult;
					if (fieldNumber != 3)
					{
						if (fieldNumber != 4)
						{
							if (fieldNumber != 5)
							{
								// A number other than 1–5 is skipped, after the target object is
								// ensured to exist.
								if (value == null)
								{
									global::SollaRix.Services.Containers.Credentials.UpdateProfileContainer result = new global::SollaRix.Services.Containers.Credentials.UpdateProfileContainer();
									global::ProtoBuf.ProtoReader.NoteObject(result, source);
									value = result;
								}
								source.SkipField();
							}
							else
							{
								if (value == null)
								{
									global::SollaRix.Services.Containers.Credentials.UpdateProfileContainer result3 = new global::SollaRix.Services.Containers.Credentials.UpdateProfileContainer();
									global::ProtoBuf.ProtoReader.NoteObject(result3, source);
									value = result3;
								}
								// ProfileState is read back as an int32 with no validation of its
								// range.
								nonEnumResult = source.ReadInt32();
								value.ProfileState = nonEnumResult;
							}
						}
						else
						{
							if (value == null)
							{
								global::SollaRix.Services.Containers.Credentials.UpdateProfileContainer result5 = new global::SollaRix.Services.Containers.Credentials.UpdateProfileContainer();
								global::ProtoBuf.ProtoReader.NoteObject(result5, source);
								value = result5;
							}
							// This uses the same OperationResult table as the writer: 0 Nop, 1 Ok,
							// 2 Error, 3 Warning.
							nonEnumResult = source.ReadInt32();
							switch (nonEnumResult)
							{
							case 0:
								opResult = global::SollaRix.Services.Enums.Network.OperationResult.Nop;
								break;

							case 1:
								opResult = global::SollaRix.Services.Enums.Network.OperationResult.Ok;
								break;

							case 2:
								opResult = global::SollaRix.Services.Enums.Network.OperationResult.Error;
								break;

							case 3:
								opResult = global::SollaRix.Services.Enums.Network.OperationResult.Warning;
								break;

							default:
								// Any other number throws through ThrowEnumException. The default
								// exists only for definite assignment.
								source.ThrowEnumException(typeof(global::SollaRix.Services.Enums.Network.OperationResult), nonEnumResult);
								opResult = default(global::SollaRix.Services.Enums.Network.OperationResult);
								break;
							}
							value.OpResult = opResult;
						}
					}
					else
					{
						if (value == null)
						{
							global::SollaRix.Services.Containers.Credentials.UpdateProfileContainer result7 = new global::SollaRix.Services.Containers.Credentials.UpdateProfileContainer();
							global::ProtoBuf.ProtoReader.NoteObject(result7, source);
							value = result7;
						}
						// Login is assigned only when the reader returns a non-null string.
						s = source.ReadString();
						if (s != null)
						{
							value.Login = s;
						}
					}
				}
				else
				{
					if (value == null)
					{
						global::SollaRix.Services.Containers.Credentials.UpdateProfileContainer result9 = new global::SollaRix.Services.Containers.Credentials.UpdateProfileContainer();
						global::ProtoBuf.ProtoReader.NoteObject(result9, source);
						value = result9;
					}
					// Id is assigned as read. A zero present on the wire is stored like any other
					// value.
					int id = source.ReadInt32();
					value.Id = id;
				}
			}
			else
			{
				if (value == null)
				{
					global::SollaRix.Services.Containers.Credentials.UpdateProfileContainer result11 = new global::SollaRix.Services.Containers.Credentials.UpdateProfileContainer();
					global::ProtoBuf.ProtoReader.NoteObject(result11, source);
					value = result11;
				}
				s = source.ReadString();
				if (s != null)
				{
					value.DebugMessage = s;
				}
			}
		}
		// An empty UpdateProfileContainer message still produces a registered instance here.
		if (value == null)
		{
			global::SollaRix.Services.Containers.Credentials.UpdateProfileContainer result13 = new global::SollaRix.Services.Containers.Credentials.UpdateProfileContainer();
			global::ProtoBuf.ProtoReader.NoteObject(result13, source);
			value = result13;
		}
		return value;
	}
	/// <summary>
	/// Writes a BoostInfoItemContainer as field 1 BoostEnd, 2 BoostStart, 3 DebugMessage, 4
	/// OpResult, 5 PlayerId and 6 PlayerTowerBuildingId, matching the Read below.
	/// </summary>
	private static void Write(global::SollaRix.Services.Containers.Debug.BoostInfoItemContainer value, global::ProtoBuf.ProtoWriter dest)
	{
		// Only the exact BoostInfoItemContainer type is accepted. An instance of a derived type
		// throws through ThrowUnexpectedSubtype instead of being written with only these fields.
		if (value.GetType() != typeof(global::SollaRix.Services.Containers.Debug.BoostInfoItemContainer))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::SollaRix.Services.Containers.Debug.BoostInfoItemContainer), value.GetType());
		}
		global::System.DateTime? boostEnd = value.BoostEnd;
		// A BoostEnd without a value produces no field. The reader then never assigns it and keeps
		// the object's initial value.
		if (boostEnd.HasValue)
		{
			global::System.DateTime value2 = boostEnd.GetValueOrDefault();
			// The header uses WireType.String because BclHelpers.WriteDateTime encodes the date as
			// a length-delimited nested message, not a scalar.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.BclHelpers.WriteDateTime(value2, dest);
		}
		// The boostEnd local is reused to hold BoostStart, because its previous content has
		// already been written as field 1.
		boostEnd = value.BoostStart;
		if (boostEnd.HasValue)
		{
			global::System.DateTime value3 = boostEnd.GetValueOrDefault();
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.BclHelpers.WriteDateTime(value3, dest);
		}
		string debugMessage = value.DebugMessage;
		if (debugMessage != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.ProtoWriter.WriteString(debugMessage, dest);
		}
		global::SollaRix.Services.Enums.Network.OperationResult opResult = value.OpResult;
		// As in the profile writer, the zero-valued OperationResult member is omitted and the rest
		// map to wire numbers 0–3.
		if (opResult != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
			switch (opResult)
			{
			case global::SollaRix.Services.Enums.Network.OperationResult.Nop:
				global::ProtoBuf.ProtoWriter.WriteInt32(0, dest);
				break;

			case global::SollaRix.Services.Enums.Network.OperationResult.Ok:
				global::ProtoBuf.ProtoWriter.WriteInt32(1, dest);
				break;

			case global::SollaRix.Services.Enums.Network.OperationResult.Error:
				global::ProtoBuf.ProtoWriter.WriteInt32(2, dest);
				break;

			case global::SollaRix.Services.Enums.Network.OperationResult.Warning:
				global::ProtoBuf.ProtoWriter.WriteInt32(3, dest);
				break;

			default:
				global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, opResult);
				break;
			}
		}
		// A PlayerId of 0 is not sent, so a receiver cannot tell zero apart from an absent id.
		int playerId = value.PlayerId;
		if (playerId != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(playerId, dest);
		}
		// PlayerTowerBuildingId follows the same rule: it is omitted when 0 and written as an
		// int32 varint otherwise.
		int playerTowerBuildingId = value.PlayerTowerBuildingId;
		if (playerTowerBuildingId != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(playerTowerBuildingId, dest);
		}
	}
	/// <summary>
	/// Reads a BoostInfoItemContainer and dispatches on field numbers 1–6. Unknown numbers are
	/// skipped.
	/// </summary>
	private static global::SollaRix.Services.Containers.Debug.BoostInfoItemContainer Read(global::SollaRix.Services.Containers.Debug.BoostInfoItemContainer value, global::ProtoBuf.ProtoReader source)
	{
		global::SollaRix.Services.Enums.Network.OperationResult opResult;
		int fieldNumber;
		while ((fieldNumber = source.ReadFieldHeader()) > 0)
		{
			global::System.DateTime? nullable;
			if (fieldNumber != 1)
			{
				if (fieldNumber != 2)
				{
					string s;
					if (fieldNumber != 3)
					{
						int nonEnumResult;
						if (fieldNumber != 4)
						{
							if (fieldNumber != 5)
							{
								if (fieldNumber != 6)
								{
									if (value == null)
									{
										global::SollaRix.Services.Containers.Debug.BoostInfoItemContainer result = new global::SollaRix.Services.Containers.Debug.BoostInfoItemContainer();
										global::ProtoBuf.ProtoReader.NoteObject(result, source);
										value = result;
									}
									// Any field this type does not declare is consumed and
									// discarded, so the rest of the message stays readable.
									source.SkipField();
								}
								else
								{
									if (value == null)
									{
										global::SollaRix.Services.Containers.Debug.BoostInfoItemContainer result3 = new global::SollaRix.Services.Containers.Debug.BoostInfoItemContainer();
										global::ProtoBuf.ProtoReader.NoteObject(result3, source);
										value = result3;
									}
									nonEnumResult = source.ReadInt32();
									// Field 6 fills PlayerTowerBuildingId directly from the int32
									// varint.
									value.PlayerTowerBuildingId = nonEnumResult;
								}
							}
							else
							{
								if (value == null)
								{
									global::SollaRix.Services.Containers.Debug.BoostInfoItemContainer result5 = new global::SollaRix.Services.Containers.Debug.BoostInfoItemContainer();
									global::ProtoBuf.ProtoReader.NoteObject(result5, source);
									value = result5;
								}
								nonEnumResult = source.ReadInt32();
								value.PlayerId = nonEnumResult;
							}
						}
						else
						{
							if (value == null)
							{
								global::SollaRix.Services.Containers.Debug.BoostInfoItemContainer result7 = new global::SollaRix.Services.Containers.Debug.BoostInfoItemContainer();
								global::ProtoBuf.ProtoReader.NoteObject(result7, source);
								value = result7;
							}
							nonEnumResult = source.ReadInt32();
							// The wire numbers 0–3 map back to the four OperationResult members,
							// and anything else is rejected.
							switch (nonEnumResult)
							{
							case 0:
								opResult = global::SollaRix.Services.Enums.Network.OperationResult.Nop;
								break;

							case 1:
								opResult = global::SollaRix.Services.Enums.Network.OperationResult.Ok;
								break;

							case 2:
								opResult = global::SollaRix.Services.Enums.Network.OperationResult.Error;
								break;

							case 3:
								opResult = global::SollaRix.Services.Enums.Network.OperationResult.Warning;
								break;

							default:
								source.ThrowEnumException(typeof(global::SollaRix.Services.Enums.Network.OperationResult), nonEnumResult);
								opResult = default(global::SollaRix.Services.Enums.Network.OperationResult);
								break;
							}
							value.OpResult = opResult;
						}
					}
					else
					{
						if (value == null)
						{
							global::SollaRix.Services.Containers.Debug.BoostInfoItemContainer result9 = new global::SollaRix.Services.Containers.Debug.BoostInfoItemContainer();
							global::ProtoBuf.ProtoReader.NoteObject(result9, source);
							value = result9;
						}
						s = source.ReadString();
						if (s != null)
						{
							value.DebugMessage = s;
						}
					}
				}
				else
				{
					if (value == null)
					{
						global::SollaRix.Services.Containers.Debug.BoostInfoItemContainer result11 = new global::SollaRix.Services.Containers.Debug.BoostInfoItemContainer();
						global::ProtoBuf.ProtoReader.NoteObject(result11, source);
						value = result11;
					}
					// ReadDateTime yields a DateTime that is stored into the nullable BoostStart.
					// A field present on the wire therefore always sets a value, never null.
					nullable = global::ProtoBuf.BclHelpers.ReadDateTime(source);
					value.BoostStart = nullable;
				}
			}
			else
			{
				if (value == null)
				{
					global::SollaRix.Services.Containers.Debug.BoostInfoItemContainer result13 = new global::SollaRix.Services.Containers.Debug.BoostInfoItemContainer();
					global::ProtoBuf.ProtoReader.NoteObject(result13, source);
					value = result13;
				}
				nullable = global::ProtoBuf.BclHelpers.ReadDateTime(source);
				// Field 1 sets BoostEnd the same way. Only a missing field leaves it at its prior
				// state.
				value.BoostEnd = nullable;
			}
		}
		// An empty BoostInfoItemContainer message still yields a new instance registered with the
		// reader.
		if (value == null)
		{
			global::SollaRix.Services.Containers.Debug.BoostInfoItemContainer result15 = new global::SollaRix.Services.Containers.Debug.BoostInfoItemContainer();
			global::ProtoBuf.ProtoReader.NoteObject(result15, source);
			value = result15;
		}
		return value;
	}
	/// <summary>
	/// Writes an OnlineInfoItemContainer. Fields 1–5 are DebugMessage, LastEntryDateTime, NickName,
	/// OpResult and PlayerId. Fields 6–12 are the traffic counters, RemoteTime and
	/// RemoteUniqueIdentifier.
	/// </summary>
	private static void Write(global::SollaRix.Services.Containers.Debug.OnlineInfoItemContainer value, global::ProtoBuf.ProtoWriter dest)
	{
		// The exact-type check rejects derived instances, as in the boost writer.
		if (value.GetType() != typeof(global::SollaRix.Services.Containers.Debug.OnlineInfoItemContainer))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::SollaRix.Services.Containers.Debug.OnlineInfoItemContainer), value.GetType());
		}
		string debugMessage = value.DebugMessage;
		if (debugMessage != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.ProtoWriter.WriteString(debugMessage, dest);
		}
		global::System.DateTime lastEntryDateTime = value.LastEntryDateTime;
		// LastEntryDateTime is not nullable and is written unconditionally. Every message
		// therefore carries field 2, even when the date is DateTime's default.
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
		global::ProtoBuf.BclHelpers.WriteDateTime(lastEntryDateTime, dest);
		string nickName = value.NickName;
		if (nickName != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.ProtoWriter.WriteString(nickName, dest);
		}
		global::SollaRix.Services.Enums.Network.OperationResult opResult = value.OpResult;
		// The zero-valued OperationResult member is skipped and the remaining members use the
		// fixed 0–3 table.
		if (opResult != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
			switch (opResult)
			{
			case global::SollaRix.Services.Enums.Network.OperationResult.Nop:
				global::ProtoBuf.ProtoWriter.WriteInt32(0, dest);
				break;

			case global::SollaRix.Services.Enums.Network.OperationResult.Ok:
				global::ProtoBuf.ProtoWriter.WriteInt32(1, dest);
				break;

			case global::SollaRix.Services.Enums.Network.OperationResult.Error:
				global::ProtoBuf.ProtoWriter.WriteInt32(2, dest);
				break;

			case global::SollaRix.Services.Enums.Network.OperationResult.Warning:
				global::ProtoBuf.ProtoWriter.WriteInt32(3, dest);
				break;

			default:
				global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, opResult);
				break;
			}
		}
		int playerId = value.PlayerId;
		if (playerId != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(playerId, dest);
		}
		// The counters are longs written as varints, and each is left out when it is 0. For
		// example, ReceivedBytes 300 becomes header 6 followed by the two-byte varint for 300.
		long receivedBytes = value.ReceivedBytes;
		if (receivedBytes != 0L)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt64(receivedBytes, dest);
		}
		long receivedPackets = value.ReceivedPackets;
		if (receivedPackets != 0L)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt64(receivedPackets, dest);
		}
		double remoteTime = value.RemoteTime;
		// RemoteTime is written as Fixed64, always eight bytes. Because -0.0 compares equal to 0.0
		// it is skipped as well, while NaN compares unequal and is written.
		if (remoteTime != 0.0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Fixed64, dest);
			global::ProtoBuf.ProtoWriter.WriteDouble(remoteTime, dest);
		}
		long remoteUniqueIdentifier = value.RemoteUniqueIdentifier;
		// RemoteUniqueIdentifier is written as a varint, so a negative value takes ten bytes.
		if (remoteUniqueIdentifier != 0L)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt64(remoteUniqueIdentifier, dest);
		}
		long resentMessages = value.ResentMessages;
		if (resentMessages != 0L)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt64(resentMessages, dest);
		}
		long sentBytes = value.SentBytes;
		if (sentBytes != 0L)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt64(sentBytes, dest);
		}
		long sentPackets = value.SentPackets;
		if (sentPackets != 0L)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt64(sentPackets, dest);
		}
	}
	/// <summary>
	/// Reads an OnlineInfoItemContainer over field numbers 1–12. Each branch assigns one property,
	/// so repeated fields keep the last value.
	/// </summary>
	private static global::SollaRix.Services.Containers.Debug.OnlineInfoItemContainer Read(global::SollaRix.Services.Containers.Debug.OnlineInfoItemContainer value, global::ProtoBuf.ProtoReader source)
	{
		global::SollaRix.Services.Enums.Network.OperationResult opResult;
		int fieldNumber;
		// Fields arrive in any order. The nested checks below handle 1 through 12 and fall through
		// to a skip for anything else.
		while ((fieldNumber = source.ReadFieldHeader()) > 0)
		{
			string s;
			if (fieldNumber != 1)
			{
				if (fieldNumber != 2)
				{
					if (fieldNumber != 3)
					{
						int nonEnumResult;
						if (fieldNumber != 4)
						{
							if (fieldNumber != 5)
							{
								long longValue;
								if (fieldNumber != 6)
								{
									if (fieldNumber != 7)
									{
										if (fieldNumber != 8)
										{
											if (fieldNumber != 9)
											{
												if (fieldNumber != 10)
												{
													if (fieldNumber != 11)
													{
														if (fieldNumber != 12)
														{
															if (value == null)
															{
																global::SollaRix.Services.Containers.Debug.OnlineInfoItemContainer result = new global::SollaRix.Services.Containers.Debug.OnlineInfoItemContainer();
																global::ProtoBuf.ProtoReader.NoteObject(result, source);
																value = result;
															}
															// An unknown field is skipped after the object is
															// ensured, keeping later fields readable.
															source.SkipField();
														}
														else
														{
															if (value == null)
															{
																global::SollaRix.Services.Containers.Debug.OnlineInfoItemContainer result3 = new global::SollaRix.Services.Containers.Debug.OnlineInfoItemContainer();
																global::ProtoBuf.ProtoReader.NoteObject(result3, source);
																value = result3;
															}
															// Fields 6, 7 and 9–12 are all int64 varints, and
															// each is assigned directly to its counter property.
															longValue = source.ReadInt64();
															value.SentPackets = longValue;
														}
													}
													else
													{
														if (value == null)
														{
															global::SollaRix.Services.Containers.Debug.OnlineInfoItemContainer result5 = new global::SollaRix.Services.Containers.Debug.OnlineInfoItemContainer();
															global::ProtoBuf.ProtoReader.NoteObject(result5, source);
															value = result5;
														}
														longValue = source.ReadInt64();
														value.SentBytes = longValue;
													}
												}
												else
												{
													if (value == null)
													{
														global::SollaRix.Services.Containers.Debug.OnlineInfoItemContainer result7 = new global::SollaRix.Services.Containers.Debug.OnlineInfoItemContainer();
														global::ProtoBuf.ProtoReader.NoteObject(result7, source);
														value = result7;
													}
													longValue = source.ReadInt64();
													value.ResentMessages = longValue;
												}
											}
											else
											{
												if (value == null)
												{
													global::SollaRix.Services.Containers.Debug.OnlineInfoItemContainer result9 = new global::SollaRix.Services.Containers.Debug.OnlineInfoItemContainer();
													global::ProtoBuf.ProtoReader.NoteObject(result9, source);
													value = result9;
												}
												longValue = source.ReadInt64();
												value.RemoteUniqueIdentifier = longValue;
											}
										}
										else
										{
											if (value == null)
											{
												global::SollaRix.Services.Containers.Debug.OnlineInfoItemContainer result11 = new global::SollaRix.Services.Containers.Debug.OnlineInfoItemContainer();
												global::ProtoBuf.ProtoReader.NoteObject(result11, source);
												value = result11;
											}
											// RemoteTime is read as a 64-bit double, matching the
											// Fixed64 header the writer uses for field 8.
											double doubleValue = source.ReadDouble();
											value.RemoteTime = doubleValue;
										}
									}
									else
									{
										if (value == null)
										{
											global::SollaRix.Services.Containers.Debug.OnlineInfoItemContainer result13 = new global::SollaRix.Services.Containers.Debug.OnlineInfoItemContainer();
											global::ProtoBuf.ProtoReader.NoteObject(result13, source);
											value = result13;
										}
										longValue = source.ReadInt64();
										value.ReceivedPackets = longValue;
									}
								}
								else
								{
									if (value == null)
									{
										global::SollaRix.Services.Containers.Debug.OnlineInfoItemContainer result15 = new global::SollaRix.Services.Containers.Debug.OnlineInfoItemContainer();
										global::ProtoBuf.ProtoReader.NoteObject(result15, source);
										value = result15;
									}
									longValue = source.ReadInt64();
									value.ReceivedBytes = longValue;
								}
							}
							else
							{
								if (value == null)
								{
									global::SollaRix.Services.Containers.Debug.OnlineInfoItemContainer result17 = new global::SollaRix.Services.Containers.Debug.OnlineInfoItemContainer();
									global::ProtoBuf.ProtoReader.NoteObject(result17, source);
									value = result17;
								}
								// PlayerId is read as an int32 and stored without checks.
								nonEnumResult = source.ReadInt32();
								value.PlayerId = nonEnumResult;
							}
						}
						else
						{
							if (value == null)
							{
								global::SollaRix.Services.Containers.Debug.OnlineInfoItemContainer result19 = new global::SollaRix.Services.Containers.Debug.OnlineInfoItemContainer();
								global::ProtoBuf.ProtoReader.NoteObject(result19, source);
								value = result19;
							}
							// The OpResult number goes through the same 0–3 table, and an unknown
							// number throws.
							nonEnumResult = source.ReadInt32();
							switch (nonEnumResult)
							{
							case 0:
								opResult = global::SollaRix.Services.Enums.Network.OperationResult.Nop;
								break;

							case 1:
								opResult = global::SollaRix.Services.Enums.Network.OperationResult.Ok;
								break;

							case 2:
								opResult = global::SollaRix.Services.Enums.Network.OperationResult.Error;
								break;

							case 3:
								opResult = global::SollaRix.Services.Enums.Network.OperationResult.Warning;
								break;

							default:
								source.ThrowEnumException(typeof(global::SollaRix.Services.Enums.Network.OperationResult), nonEnumResult);
								opResult = default(global::SollaRix.Services.Enums.Network.OperationResult);
								break;
							}
							value.OpResult = opResult;
						}
					}
					else
					{
						if (value == null)
						{
							global::SollaRix.Services.Containers.Debug.OnlineInfoItemContainer result21 = new global::SollaRix.Services.Containers.Debug.OnlineInfoItemContainer();
							global::ProtoBuf.ProtoReader.NoteObject(result21, source);
							value = result21;
						}
						// NickName is replaced only by a non-null string.
						s = source.ReadString();
						if (s != null)
						{
							value.NickName = s;
						}
					}
				}
				else
				{
					if (value == null)
					{
						global::SollaRix.Services.Containers.Debug.OnlineInfoItemContainer result23 = new global::SollaRix.Services.Containers.Debug.OnlineInfoItemContainer();
						global::ProtoBuf.ProtoReader.NoteObject(result23, source);
						value = result23;
					}
					// Field 2 is decoded from the nested date message and assigned. Because the
					// writer always sends it, this branch runs for every message this serializer
					// writes.
					global::System.DateTime dateTime = global::ProtoBuf.BclHelpers.ReadDateTime(source);
					value.LastEntryDateTime = dateTime;
				}
			}
			else
			{
				if (value == null)
				{
					global::SollaRix.Services.Containers.Debug.OnlineInfoItemContainer result25 = new global::SollaRix.Services.Containers.Debug.OnlineInfoItemContainer();
					global::ProtoBuf.ProtoReader.NoteObject(result25, source);
					value = result25;
				}
				// DebugMessage uses field 1 here, unlike the boost container, where it is field 3.
				s = source.ReadString();
				if (s != null)
				{
					value.DebugMessage = s;
				}
			}
		}
		// A message with no fields still returns a new registered OnlineInfoItemContainer, never
		// null.
		if (value == null)
		{
			global::SollaRix.Services.Containers.Debug.OnlineInfoItemContainer result27 = new global::SollaRix.Services.Containers.Debug.OnlineInfoItemContainer();
			global::ProtoBuf.ProtoReader.NoteObject(result27, source);
			value = result27;
		}
		return value;
	}
}
