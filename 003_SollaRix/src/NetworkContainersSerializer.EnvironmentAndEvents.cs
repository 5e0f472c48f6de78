/*
 * Converts four message containers (environment, viewed-event check, single event, event list) to
 * and from the protobuf wire format through protobuf-net's low-level ProtoWriter and ProtoReader.
 * Each Write overload emits the fields in ascending field-number order and skips null strings and
 * the default enum or number values noted at each method. Each Read overload loops over field
 * headers, creates the target object when the first field arrives (or at the end if none arrive),
 * and skips unknown fields. Enum values are mapped by hand to fixed wire numbers, and unmapped
 * values throw in both directions. The EventListContainer overloads nest the EventItemContainer
 * overloads as length-delimited sub-messages.
 */
using System;
using SollaRix.Services.Enums.Events;
using SollaRix.Services.Enums.Network;

    ///<summary>Protobuf serializer structure.</summary>
    public sealed partial class NetworkContainersSerializer : ProtoBuf.Meta.TypeModel {
        /// <summary>
        /// Only the exact EventListContainer-free type EnvironmentContainer is accepted, and any
        /// subclass throws. ClientDateTime is written as field 1 with no guard, so a timestamp is
        /// emitted even when the value is the DateTime default. BclHelpers encodes it as a
        /// length-delimited block, which is why the header uses WireType.String.
        /// </summary>
        private static void Write(SollaRix.Services.Containers.Environment.EnvironmentContainer obj, ProtoBuf.ProtoWriter writer) { if (obj.GetType() != typeof(SollaRix.Services.Containers.Environment.EnvironmentContainer)) ThrowUnexpectedSubtype(typeof(SollaRix.Services.Containers.Environment.EnvironmentContainer), obj.GetType()); {
                var value = obj.ClientDateTime;
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                ProtoBuf.BclHelpers.WriteDateTime(value, writer);
            } if (obj.ClientVersion != null) {
                var value = obj.ClientVersion;
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(value, writer);
            } if (obj.DebugMessage != null) {
                var value = obj.DebugMessage;
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(value, writer);
            } if (obj.OpResult != OperationResult.Nop) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
                switch (obj.OpResult) {
                    case OperationResult.Nop: ProtoBuf.ProtoWriter.WriteInt32(0, writer); break;
                    case OperationResult.Ok: ProtoBuf.ProtoWriter.WriteInt32(1, writer); break;
                    case OperationResult.Error: ProtoBuf.ProtoWriter.WriteInt32(2, writer); break;
                    case OperationResult.Warning: ProtoBuf.ProtoWriter.WriteInt32(3, writer); break;
                    default: ProtoBuf.ProtoWriter.ThrowEnumException(writer, obj.OpResult); break;
                }
            } {
                var value = obj.ServerDateTime;
                ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, writer);
                ProtoBuf.BclHelpers.WriteDateTime(value, writer);
            } if (obj.ServerVersion != null) {
                var value = obj.ServerVersion;
                ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(value, writer);
            }
        }

        /// <summary>
        /// obj is null when a new message is decoded, or an existing instance when data is merged
        /// into it. ReadFieldHeader returns 0 at the end of the message or the enclosing sub-item,
        /// and that ends the loop. Every case creates and registers the instance with NoteObject
        /// before assigning to it, so the first field of any kind allocates the object.
        /// </summary>
        private static SollaRix.Services.Containers.Environment.EnvironmentContainer Read(SollaRix.Services.Containers.Environment.EnvironmentContainer obj, ProtoBuf.ProtoReader reader) {
            while (reader.ReadFieldHeader() > 0)
                switch (reader.FieldNumber) {
                    case 1: if (obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new SollaRix.Services.Containers.Environment.EnvironmentContainer(), reader); }
                        obj.ClientDateTime = ProtoBuf.BclHelpers.ReadDateTime(reader); break;
                    case 2: if (obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new SollaRix.Services.Containers.Environment.EnvironmentContainer(), reader); }
                        {
                            var value = reader.ReadString();
                            // When the reader yields null, the property keeps its current value
                            // rather than being cleared.
                            if (value != null)
                                obj.ClientVersion = value;
                        } break;
                    case 3: if (obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new SollaRix.Services.Containers.Environment.EnvironmentContainer(), reader); }
                        {
                            var value = reader.ReadString();
                            if (value != null)
                                obj.DebugMessage = value;
                        } break;
                    case 4: if (obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new SollaRix.Services.Containers.Environment.EnvironmentContainer(), reader); }
                        {
                            // Only wire numbers 0 through 3 are accepted. A sender value of 4, for
                            // example, throws instead of being cast into an undefined enum value.
                            var value = reader.ReadInt32();
                            switch (value) {
                                case 0: obj.OpResult = OperationResult.Nop; break;
                                case 1: obj.OpResult = OperationResult.Ok; break;
                                case 2: obj.OpResult = OperationResult.Error; break;
                                case 3: obj.OpResult = OperationResult.Warning; break;
                                default: reader.ThrowEnumException(typeof(OperationResult), value); break;
                            }
                        } break;
                    case 5: if (obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new SollaRix.Services.Containers.Environment.EnvironmentContainer(), reader); }
                        obj.ServerDateTime = ProtoBuf.BclHelpers.ReadDateTime(reader); break;
                    case 6: if (obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new SollaRix.Services.Containers.Environment.EnvironmentContainer(), reader); }
                        {
                            var value = reader.ReadString();
                            if (value != null)
                                obj.ServerVersion = value;
                        } break;
                    // Unrecognized field numbers are consumed and discarded, so messages carrying
                    // extra fields still decode. The object is still created here, so such a
                    // message yields an instance rather than null.
                    default: if (obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new SollaRix.Services.Containers.Environment.EnvironmentContainer(), reader); }
                        reader.SkipField(); break;
                }
            // Empty input, with no fields at all, still produces a new registered instance, so
            // this method does not return null.
            if (obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new SollaRix.Services.Containers.Environment.EnvironmentContainer(), reader); }
            return obj;
        }

        /// <summary>
        /// Each EventIds element is written as its own field-2 varint with no count or length
        /// prefix, in the unpacked form. For example, [5, 7] becomes header(2) 5 header(2) 7. An
        /// empty or null array emits nothing, so the reader leaves EventIds untouched in that case.
        /// </summary>
        private static void Write(SollaRix.Services.Containers.Events.CheckViewedEventsContainer obj, ProtoBuf.ProtoWriter writer) { if (obj.GetType() != typeof(SollaRix.Services.Containers.Events.CheckViewedEventsContainer)) ThrowUnexpectedSubtype(typeof(SollaRix.Services.Containers.Events.CheckViewedEventsContainer), obj.GetType()); if (obj.DebugMessage != null) {
                var value = obj.DebugMessage;
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(value, writer);
            } if (obj.EventIds != null)
                foreach (var value in obj.EventIds) {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
                    ProtoBuf.ProtoWriter.WriteInt32(value, writer);
                } if (obj.OpResult != OperationResult.Nop) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
                switch (obj.OpResult) {
                    case OperationResult.Nop: ProtoBuf.ProtoWriter.WriteInt32(0, writer); break;
                    case OperationResult.Ok: ProtoBuf.ProtoWriter.WriteInt32(1, writer); break;
                    case OperationResult.Error: ProtoBuf.ProtoWriter.WriteInt32(2, writer); break;
                    case OperationResult.Warning: ProtoBuf.ProtoWriter.WriteInt32(3, writer); break;
                    default: ProtoBuf.ProtoWriter.ThrowEnumException(writer, obj.OpResult); break;
                }
            }
        }

        /// <summary>
        /// The field layout matches the writer above. Field 2 is decoded into a temporary list and
        /// then merged into the array, because arrays cannot grow in place.
        /// </summary>
        private static SollaRix.Services.Containers.Events.CheckViewedEventsContainer Read(SollaRix.Services.Containers.Events.CheckViewedEventsContainer obj, ProtoBuf.ProtoReader reader) {
            while (reader.ReadFieldHeader() > 0)
                switch (reader.FieldNumber) {
                    case 1: if (obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new SollaRix.Services.Containers.Events.CheckViewedEventsContainer(), reader); }
                        {
                            var value = reader.ReadString();
                            if (value != null)
                                obj.DebugMessage = value;
                        } break;
                    // Two encodings are accepted. The packed form is one length-delimited block of
                    // varints read until the sub-item is exhausted. The unpacked form is a run of
                    // field-2 headers, and TryReadFieldHeader keeps consuming these while the next
                    // header repeats field 2. The decoded values are appended after any existing
                    // elements in a newly allocated array. For example, existing [1, 2] plus a
                    // read of [3] gives [1, 2, 3]. If field 2 groups are interleaved with other
                    // fields, each later group triggers another append and reallocation.
                    case 2: if (obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new SollaRix.Services.Containers.Events.CheckViewedEventsContainer(), reader); }
                        { var current = obj.EventIds; var list = new System.Collections.Generic.List<int>(); if (reader.WireType == ProtoBuf.WireType.String) { var tok = ProtoBuf.ProtoReader.StartSubItem(reader); while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, reader)) { list.Add(reader.ReadInt32()); } ProtoBuf.ProtoReader.EndSubItem(tok, reader); } else { var fieldNumber = reader.FieldNumber; do { list.Add(reader.ReadInt32()); } while (reader.TryReadFieldHeader(fieldNumber)); } { var oldLength = current == null ? 0 : current.Length; var result = new int[oldLength + list.Count]; if (oldLength != 0) { current.CopyTo(result, 0); } list.CopyTo(result, oldLength); current = result; } if (current != null) obj.EventIds = current; } break;
                    case 3: if (obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new SollaRix.Services.Containers.Events.CheckViewedEventsContainer(), reader); }
                        {
                            var value = reader.ReadInt32();
                            switch (value) {
                                case 0: obj.OpResult = OperationResult.Nop; break;
                                case 1: obj.OpResult = OperationResult.Ok; break;
                                case 2: obj.OpResult = OperationResult.Error; break;
                                case 3: obj.OpResult = OperationResult.Warning; break;
                                default: reader.ThrowEnumException(typeof(OperationResult), value); break;
                            }
                        } break;
                    default: if (obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new SollaRix.Services.Containers.Events.CheckViewedEventsContainer(), reader); }
                        reader.SkipField(); break;
                }
            if (obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new SollaRix.Services.Containers.Events.CheckViewedEventsContainer(), reader); }
            return obj;
        }

        /// <summary>
        /// Id is written only when it is non-zero, EventType only when it differs from its default,
        /// and Viewed only when it is true. As a result, a zero Id or a false Viewed reaches the
        /// reader as an absent field. Raid is the only EventType value with a wire number (1), and
        /// any other non-default value throws.
        /// </summary>
        private static void Write(SollaRix.Services.Containers.Events.EventItemContainer obj, ProtoBuf.ProtoWriter writer) { if (obj.GetType() != typeof(SollaRix.Services.Containers.Events.EventItemContainer)) ThrowUnexpectedSubtype(typeof(SollaRix.Services.Containers.Events.EventItemContainer), obj.GetType()); { var value = obj.Id; if (value != default(int)) { ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer); ProtoBuf.ProtoWriter.WriteInt32(value, writer); } } if (obj.EventType != default(EventTypes)) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
                switch (obj.EventType) {
                    case EventTypes.Raid: ProtoBuf.ProtoWriter.WriteInt32(1, writer); break;
                    default: ProtoBuf.ProtoWriter.ThrowEnumException(writer, obj.EventType); break;
                }
            } { var value = obj.Viewed; if (value) { ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer); ProtoBuf.ProtoWriter.WriteBoolean(value, writer); } } {
                // EventDate is written unconditionally as field 4, using the same length-delimited
                // DateTime encoding as the environment timestamps.
                var value = obj.EventDate;
                ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, writer);
                ProtoBuf.BclHelpers.WriteDateTime(value, writer);
            } if (obj.Content != null) {
                // Content is declared as an interface, so it is written as a net object with
                // DynamicType. The concrete type's identity travels with the data, which lets the
                // reader rebuild the right class. UseConstructor asks the reader to construct that
                // type rather than create it without a constructor.
                var value = obj.Content;
                ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, writer);
                ProtoBuf.BclHelpers.WriteNetObject(value, writer, -1, ProtoBuf.BclHelpers.NetObjectOptions.DynamicType | ProtoBuf.BclHelpers.NetObjectOptions.UseConstructor);
            } if (obj.DebugMessage != null) {
                var value = obj.DebugMessage;
                ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(value, writer);
            } if (obj.OpResult != OperationResult.Nop) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, writer);
                switch (obj.OpResult) {
                    case OperationResult.Nop: ProtoBuf.ProtoWriter.WriteInt32(0, writer); break;
                    case OperationResult.Ok: ProtoBuf.ProtoWriter.WriteInt32(1, writer); break;
                    case OperationResult.Error: ProtoBuf.ProtoWriter.WriteInt32(2, writer); break;
                    case OperationResult.Warning: ProtoBuf.ProtoWriter.WriteInt32(3, writer); break;
                    default: ProtoBuf.ProtoWriter.ThrowEnumException(writer, obj.OpResult); break;
                }
            }
        }

        /// <summary>
        /// Fields 1 through 7 mirror the writer. Fields that are absent because the writer skipped
        /// default values leave the properties as the new or existing object holds them.
        /// </summary>
        private static SollaRix.Services.Containers.Events.EventItemContainer Read(SollaRix.Services.Containers.Events.EventItemContainer obj, ProtoBuf.ProtoReader reader) {
            while (reader.ReadFieldHeader() > 0)
                switch (reader.FieldNumber) {
                    case 1: if (obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new SollaRix.Services.Containers.Events.EventItemContainer(), reader); }
                        obj.Id = reader.ReadInt32(); break;
                    case 2: if (obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new SollaRix.Services.Containers.Events.EventItemContainer(), reader); }
                        {
                            var value = reader.ReadInt32();
                            switch (value) {
                                // Only wire value 1 is accepted for EventType. A 0 or any other
                                // number throws, and the writer never emits field 2 for the
                                // default value anyway.
                                case 1: obj.EventType = EventTypes.Raid; break;
                                default: reader.ThrowEnumException(typeof(EventTypes), value); break;
                            }
                        } break;
                    case 3: if (obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new SollaRix.Services.Containers.Events.EventItemContainer(), reader); }
                        obj.Viewed = reader.ReadBoolean(); break;
                    case 4: if (obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new SollaRix.Services.Containers.Events.EventItemContainer(), reader); }
                        obj.EventDate = ProtoBuf.BclHelpers.ReadDateTime(reader); break;
                    // The current Content is passed in so the net-object reader can merge into it.
                    // The result is then cast to IContainer, and that explicit cast throws
                    // InvalidCastException if the decoded type does not implement the interface. A
                    // null result leaves Content unchanged.
                    case 5: if (obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new SollaRix.Services.Containers.Events.EventItemContainer(), reader); }
                        { var value = (SollaRix.Services.Interfaces.IContainer)ProtoBuf.BclHelpers.ReadNetObject(obj.Content, reader, -1, null, ProtoBuf.BclHelpers.NetObjectOptions.DynamicType | ProtoBuf.BclHelpers.NetObjectOptions.UseConstructor); if (value != null) obj.Content = value; } break;
                    case 6: if (obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new SollaRix.Services.Containers.Events.EventItemContainer(), reader); }
                        {
                            var value = reader.ReadString();
                            if (value != null)
                                obj.DebugMessage = value;
                        } break;
                    case 7: if (obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new SollaRix.Services.Containers.Events.EventItemContainer(), reader); }
                        {
                            var value = reader.ReadInt32();
                            switch (value) {
                                case 0: obj.OpResult = OperationResult.Nop; break;
                                case 1: obj.OpResult = OperationResult.Ok; break;
                                case 2: obj.OpResult = OperationResult.Error; break;
                                case 3: obj.OpResult = OperationResult.Warning; break;
                                default: reader.ThrowEnumException(typeof(OperationResult), value); break;
                            }
                        } break;
                    default: if (obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new SollaRix.Services.Containers.Events.EventItemContainer(), reader); }
                        reader.SkipField(); break;
                }
            if (obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new SollaRix.Services.Containers.Events.EventItemContainer(), reader); }
            return obj;
        }

        /// <summary>
        /// Field 2 repeats once per list element. Each element is framed between StartSubItem and
        /// EndSubItem, and its body is written by the EventItemContainer overload, which adds the
        /// length prefix for the nested message. An empty or null list emits no field 2 at all.
        /// </summary>
        private static void Write(SollaRix.Services.Containers.Events.EventListContainer obj, ProtoBuf.ProtoWriter writer) { if (obj.GetType() != typeof(SollaRix.Services.Containers.Events.EventListContainer)) ThrowUnexpectedSubtype(typeof(SollaRix.Services.Containers.Events.EventListContainer), obj.GetType()); if (obj.DebugMessage != null) {
                var value = obj.DebugMessage;
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(value, writer);
            } if (obj.EventItemContainers != null)
                foreach (var value in obj.EventItemContainers) {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
                    var tok = ProtoBuf.ProtoWriter.StartSubItem(value, writer);
                    Write(value, writer);
                    ProtoBuf.ProtoWriter.EndSubItem(tok, writer);
                } if (obj.OpResult != OperationResult.Nop) {
                // OpResult again uses field 3 with the shared 0–3 mapping and is skipped when it
                // is Nop.
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
                switch (obj.OpResult) {
                    case OperationResult.Nop: ProtoBuf.ProtoWriter.WriteInt32(0, writer); break;
                    case OperationResult.Ok: ProtoBuf.ProtoWriter.WriteInt32(1, writer); break;
                    case OperationResult.Error: ProtoBuf.ProtoWriter.WriteInt32(2, writer); break;
                    case OperationResult.Warning: ProtoBuf.ProtoWriter.WriteInt32(3, writer); break;
                    default: ProtoBuf.ProtoWriter.ThrowEnumException(writer, obj.OpResult); break;
                }
            }
        }

        /// <summary>
        /// Items are appended to an existing list rather than replacing it. Reading the same stream
        /// into an already-populated object therefore accumulates elements.
        /// </summary>
        private static SollaRix.Services.Containers.Events.EventListContainer Read(SollaRix.Services.Containers.Events.EventListContainer obj, ProtoBuf.ProtoReader reader) {
            while (reader.ReadFieldHeader() > 0)
                switch (reader.FieldNumber) {
                    case 1: if (obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new SollaRix.Services.Containers.Events.EventListContainer(), reader); }
                        {
                            var value = reader.ReadString();
                            if (value != null)
                                obj.DebugMessage = value;
                        } break;
                    // A new list is created only when the property is null, and it is assigned
                    // back only in that case. For each consecutive field-2 header, StartSubItem
                    // limits the reader to that item's bytes. The nested Read is called with null,
                    // so each item is a fresh EventItemContainer, and EndSubItem must run before
                    // the next header is read. Without it, the reader would stay confined to the
                    // finished item.
                    case 2: if (obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new SollaRix.Services.Containers.Events.EventListContainer(), reader); }
                        { var current = obj.EventItemContainers; if (current == null) { current = new System.Collections.Generic.List<SollaRix.Services.Containers.Events.EventItemContainer>(); } var fieldNumber = reader.FieldNumber; do { var tok = ProtoBuf.ProtoReader.StartSubItem(reader); var item = Read((SollaRix.Services.Containers.Events.EventItemContainer)null, reader); ProtoBuf.ProtoReader.EndSubItem(tok, reader); current.Add(item); } while (reader.TryReadFieldHeader(fieldNumber)); if (obj.EventItemContainers != current) obj.EventItemContainers = current; } break;
                    case 3: if (obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new SollaRix.Services.Containers.Events.EventListContainer(), reader); }
                        {
                            var value = reader.ReadInt32();
                            switch (value) {
                                case 0: obj.OpResult = OperationResult.Nop; break;
                                case 1: obj.OpResult = OperationResult.Ok; break;
                                case 2: obj.OpResult = OperationResult.Error; break;
                                case 3: obj.OpResult = OperationResult.Warning; break;
                                default: reader.ThrowEnumException(typeof(OperationResult), value); break;
                            }
                        } break;
                    // As with the other containers, unknown fields are skipped, and an object is
                    // created even if only unknown fields arrive.
                    default: if (obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new SollaRix.Services.Containers.Events.EventListContainer(), reader); }
                        reader.SkipField(); break;
                }
            if (obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new SollaRix.Services.Containers.Events.EventListContainer(), reader); }
            return obj;
        }
    }
