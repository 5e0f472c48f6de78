using System;
using SollaRix.Services.Enums.Events;
using SollaRix.Services.Enums.Network;

    ///<summary>Protobuf serializer structure.</summary>
    public sealed partial class NetworkContainersSerializer : ProtoBuf.Meta.TypeModel {
        private static void Write(SollaRix.Services.Containers.Environment.EnvironmentContainer a, ProtoBuf.ProtoWriter b) { if (((object)a).GetType() != typeof(SollaRix.Services.Containers.Environment.EnvironmentContainer)) ThrowUnexpectedSubtype(typeof(SollaRix.Services.Containers.Environment.EnvironmentContainer), ((object)a).GetType()); {
                var value = a.ClientDateTime;
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, b);
                ProtoBuf.BclHelpers.WriteDateTime(value, b);
            } if (a.ClientVersion != null) {
                var value = a.ClientVersion;
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, b);
                ProtoBuf.ProtoWriter.WriteString(value, b);
            } if (a.DebugMessage != null) {
                var value = a.DebugMessage;
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, b);
                ProtoBuf.ProtoWriter.WriteString(value, b);
            } if (a.OpResult != OperationResult.Nop) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, b);
                switch (a.OpResult) {
                    case OperationResult.Nop: ProtoBuf.ProtoWriter.WriteInt32((int)0, b); break;
                    case OperationResult.Ok: ProtoBuf.ProtoWriter.WriteInt32((int)1, b); break;
                    case OperationResult.Error: ProtoBuf.ProtoWriter.WriteInt32((int)2, b); break;
                    case OperationResult.Warning: ProtoBuf.ProtoWriter.WriteInt32((int)3, b); break;
                    default: ProtoBuf.ProtoWriter.ThrowEnumException(b, a.OpResult); break;
                }
            } {
                var value = a.ServerDateTime;
                ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, b);
                ProtoBuf.BclHelpers.WriteDateTime(value, b);
            } if (a.ServerVersion != null) {
                var value = a.ServerVersion;
                ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, b);
                ProtoBuf.ProtoWriter.WriteString(value, b);
            }
        }

        private static SollaRix.Services.Containers.Environment.EnvironmentContainer Read(SollaRix.Services.Containers.Environment.EnvironmentContainer a, ProtoBuf.ProtoReader b) {
            while (b.ReadFieldHeader() > 0)
                switch (b.FieldNumber) {
                    case 1: if (a == null) { ProtoBuf.ProtoReader.NoteObject(a = new SollaRix.Services.Containers.Environment.EnvironmentContainer(), b); }
                        a.ClientDateTime = ProtoBuf.BclHelpers.ReadDateTime(b); break;
                    case 2: if (a == null) { ProtoBuf.ProtoReader.NoteObject(a = new SollaRix.Services.Containers.Environment.EnvironmentContainer(), b); }
                        {
                            var value = b.ReadString();
                            if (value != null)
                                a.ClientVersion = value;
                        } break;
                    case 3: if (a == null) { ProtoBuf.ProtoReader.NoteObject(a = new SollaRix.Services.Containers.Environment.EnvironmentContainer(), b); }
                        {
                            var value = b.ReadString();
                            if (value != null)
                                a.DebugMessage = value;
                        } break;
                    case 4: if (a == null) { ProtoBuf.ProtoReader.NoteObject(a = new SollaRix.Services.Containers.Environment.EnvironmentContainer(), b); }
                        {
                            var value = b.ReadInt32();
                            switch (value) {
                                case 0: a.OpResult = OperationResult.Nop; break;
                                case 1: a.OpResult = OperationResult.Ok; break;
                                case 2: a.OpResult = OperationResult.Error; break;
                                case 3: a.OpResult = OperationResult.Warning; break;
                                default: b.ThrowEnumException(typeof(OperationResult), value); break;
                            }
                        } break;
                    case 5: if (a == null) { ProtoBuf.ProtoReader.NoteObject(a = new SollaRix.Services.Containers.Environment.EnvironmentContainer(), b); }
                        a.ServerDateTime = ProtoBuf.BclHelpers.ReadDateTime(b); break;
                    case 6: if (a == null) { ProtoBuf.ProtoReader.NoteObject(a = new SollaRix.Services.Containers.Environment.EnvironmentContainer(), b); }
                        {
                            var value = b.ReadString();
                            if (value != null)
                                a.ServerVersion = value;
                        } break;
                    default: if (a == null) { ProtoBuf.ProtoReader.NoteObject(a = new SollaRix.Services.Containers.Environment.EnvironmentContainer(), b); }
                        b.SkipField(); break;
                }
            if (a == null) { ProtoBuf.ProtoReader.NoteObject(a = new SollaRix.Services.Containers.Environment.EnvironmentContainer(), b); }
            return a;
        }

        private static void Write(SollaRix.Services.Containers.Events.CheckViewedEventsContainer a, ProtoBuf.ProtoWriter b) { if (((object)a).GetType() != typeof(SollaRix.Services.Containers.Events.CheckViewedEventsContainer)) ThrowUnexpectedSubtype(typeof(SollaRix.Services.Containers.Events.CheckViewedEventsContainer), ((object)a).GetType()); if (a.DebugMessage != null) {
                var value = a.DebugMessage;
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, b);
                ProtoBuf.ProtoWriter.WriteString(value, b);
            } if (a.EventIds != null)
                foreach (var value in a.EventIds) {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, b);
                    ProtoBuf.ProtoWriter.WriteInt32(value, b);
                } if (a.OpResult != OperationResult.Nop) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, b);
                switch (a.OpResult) {
                    case OperationResult.Nop: ProtoBuf.ProtoWriter.WriteInt32((int)0, b); break;
                    case OperationResult.Ok: ProtoBuf.ProtoWriter.WriteInt32((int)1, b); break;
                    case OperationResult.Error: ProtoBuf.ProtoWriter.WriteInt32((int)2, b); break;
                    case OperationResult.Warning: ProtoBuf.ProtoWriter.WriteInt32((int)3, b); break;
                    default: ProtoBuf.ProtoWriter.ThrowEnumException(b, a.OpResult); break;
                }
            }
        }

        private static SollaRix.Services.Containers.Events.CheckViewedEventsContainer Read(SollaRix.Services.Containers.Events.CheckViewedEventsContainer a, ProtoBuf.ProtoReader b) {
            while (b.ReadFieldHeader() > 0)
                switch (b.FieldNumber) {
                    case 1: if (a == null) { ProtoBuf.ProtoReader.NoteObject(a = new SollaRix.Services.Containers.Events.CheckViewedEventsContainer(), b); }
                        {
                            var value = b.ReadString();
                            if (value != null)
                                a.DebugMessage = value;
                        } break;
                    case 2: if (a == null) { ProtoBuf.ProtoReader.NoteObject(a = new SollaRix.Services.Containers.Events.CheckViewedEventsContainer(), b); }
                        { var current = a.EventIds; var list = new System.Collections.Generic.List<int>(); if (b.WireType == ProtoBuf.WireType.String) { var tok = ProtoBuf.ProtoReader.StartSubItem(b); while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, b)) { list.Add(b.ReadInt32()); } ProtoBuf.ProtoReader.EndSubItem(tok, b); } else { var fieldNumber = b.FieldNumber; do { list.Add(b.ReadInt32()); } while (b.TryReadFieldHeader(fieldNumber)); } { var oldLength = current == null ? 0 : current.Length; var result = new int[oldLength + list.Count]; if (oldLength != 0) { current.CopyTo(result, 0); } list.CopyTo(result, oldLength); current = result; } if (current != null) a.EventIds = current; } break;
                    case 3: if (a == null) { ProtoBuf.ProtoReader.NoteObject(a = new SollaRix.Services.Containers.Events.CheckViewedEventsContainer(), b); }
                        {
                            var value = b.ReadInt32();
                            switch (value) {
                                case 0: a.OpResult = OperationResult.Nop; break;
                                case 1: a.OpResult = OperationResult.Ok; break;
                                case 2: a.OpResult = OperationResult.Error; break;
                                case 3: a.OpResult = OperationResult.Warning; break;
                                default: b.ThrowEnumException(typeof(OperationResult), value); break;
                            }
                        } break;
                    default: if (a == null) { ProtoBuf.ProtoReader.NoteObject(a = new SollaRix.Services.Containers.Events.CheckViewedEventsContainer(), b); }
                        b.SkipField(); break;
                }
            if (a == null) { ProtoBuf.ProtoReader.NoteObject(a = new SollaRix.Services.Containers.Events.CheckViewedEventsContainer(), b); }
            return a;
        }

        private static void Write(SollaRix.Services.Containers.Events.EventItemContainer a, ProtoBuf.ProtoWriter b) { if (((object)a).GetType() != typeof(SollaRix.Services.Containers.Events.EventItemContainer)) ThrowUnexpectedSubtype(typeof(SollaRix.Services.Containers.Events.EventItemContainer), ((object)a).GetType()); { var value = a.Id; if (value != default(int)) { ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, b); ProtoBuf.ProtoWriter.WriteInt32(value, b); } } if (a.EventType != default(EventTypes)) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, b);
                switch (a.EventType) {
                    case EventTypes.Raid: ProtoBuf.ProtoWriter.WriteInt32((int)1, b); break;
                    default: ProtoBuf.ProtoWriter.ThrowEnumException(b, a.EventType); break;
                }
            } { var value = a.Viewed; if (value) { ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, b); ProtoBuf.ProtoWriter.WriteBoolean(value, b); } } {
                var value = a.EventDate;
                ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, b);
                ProtoBuf.BclHelpers.WriteDateTime(value, b);
            } if (a.Content != null) {
                var value = a.Content;
                ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, b);
                ProtoBuf.BclHelpers.WriteNetObject(value, b, -1, ProtoBuf.BclHelpers.NetObjectOptions.DynamicType | ProtoBuf.BclHelpers.NetObjectOptions.UseConstructor);
            } if (a.DebugMessage != null) {
                var value = a.DebugMessage;
                ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, b);
                ProtoBuf.ProtoWriter.WriteString(value, b);
            } if (a.OpResult != OperationResult.Nop) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, b);
                switch (a.OpResult) {
                    case OperationResult.Nop: ProtoBuf.ProtoWriter.WriteInt32((int)0, b); break;
                    case OperationResult.Ok: ProtoBuf.ProtoWriter.WriteInt32((int)1, b); break;
                    case OperationResult.Error: ProtoBuf.ProtoWriter.WriteInt32((int)2, b); break;
                    case OperationResult.Warning: ProtoBuf.ProtoWriter.WriteInt32((int)3, b); break;
                    default: ProtoBuf.ProtoWriter.ThrowEnumException(b, a.OpResult); break;
                }
            }
        }

        private static SollaRix.Services.Containers.Events.EventItemContainer Read(SollaRix.Services.Containers.Events.EventItemContainer a, ProtoBuf.ProtoReader b) {
            while (b.ReadFieldHeader() > 0)
                switch (b.FieldNumber) {
                    case 1: if (a == null) { ProtoBuf.ProtoReader.NoteObject(a = new SollaRix.Services.Containers.Events.EventItemContainer(), b); }
                        a.Id = b.ReadInt32(); break;
                    case 2: if (a == null) { ProtoBuf.ProtoReader.NoteObject(a = new SollaRix.Services.Containers.Events.EventItemContainer(), b); }
                        {
                            var value = b.ReadInt32();
                            switch (value) {
                                case 1: a.EventType = EventTypes.Raid; break;
                                default: b.ThrowEnumException(typeof(EventTypes), value); break;
                            }
                        } break;
                    case 3: if (a == null) { ProtoBuf.ProtoReader.NoteObject(a = new SollaRix.Services.Containers.Events.EventItemContainer(), b); }
                        a.Viewed = b.ReadBoolean(); break;
                    case 4: if (a == null) { ProtoBuf.ProtoReader.NoteObject(a = new SollaRix.Services.Containers.Events.EventItemContainer(), b); }
                        a.EventDate = ProtoBuf.BclHelpers.ReadDateTime(b); break;
                    case 5: if (a == null) { ProtoBuf.ProtoReader.NoteObject(a = new SollaRix.Services.Containers.Events.EventItemContainer(), b); }
                        { var value = (SollaRix.Services.Interfaces.IContainer)ProtoBuf.BclHelpers.ReadNetObject(a.Content, b, -1, null, ProtoBuf.BclHelpers.NetObjectOptions.DynamicType | ProtoBuf.BclHelpers.NetObjectOptions.UseConstructor); if (value != null) a.Content = value; } break;
                    case 6: if (a == null) { ProtoBuf.ProtoReader.NoteObject(a = new SollaRix.Services.Containers.Events.EventItemContainer(), b); }
                        {
                            var value = b.ReadString();
                            if (value != null)
                                a.DebugMessage = value;
                        } break;
                    case 7: if (a == null) { ProtoBuf.ProtoReader.NoteObject(a = new SollaRix.Services.Containers.Events.EventItemContainer(), b); }
                        {
                            var value = b.ReadInt32();
                            switch (value) {
                                case 0: a.OpResult = OperationResult.Nop; break;
                                case 1: a.OpResult = OperationResult.Ok; break;
                                case 2: a.OpResult = OperationResult.Error; break;
                                case 3: a.OpResult = OperationResult.Warning; break;
                                default: b.ThrowEnumException(typeof(OperationResult), value); break;
                            }
                        } break;
                    default: if (a == null) { ProtoBuf.ProtoReader.NoteObject(a = new SollaRix.Services.Containers.Events.EventItemContainer(), b); }
                        b.SkipField(); break;
                }
            if (a == null) { ProtoBuf.ProtoReader.NoteObject(a = new SollaRix.Services.Containers.Events.EventItemContainer(), b); }
            return a;
        }

        private static void Write(SollaRix.Services.Containers.Events.EventListContainer a, ProtoBuf.ProtoWriter b) { if (((object)a).GetType() != typeof(SollaRix.Services.Containers.Events.EventListContainer)) ThrowUnexpectedSubtype(typeof(SollaRix.Services.Containers.Events.EventListContainer), ((object)a).GetType()); if (a.DebugMessage != null) {
                var value = a.DebugMessage;
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, b);
                ProtoBuf.ProtoWriter.WriteString(value, b);
            } if (a.EventItemContainers != null)
                foreach (var value in a.EventItemContainers) {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, b);
                    var tok = ProtoBuf.ProtoWriter.StartSubItem(value, b);
                    Write(value, b);
                    ProtoBuf.ProtoWriter.EndSubItem(tok, b);
                } if (a.OpResult != OperationResult.Nop) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, b);
                switch (a.OpResult) {
                    case OperationResult.Nop: ProtoBuf.ProtoWriter.WriteInt32((int)0, b); break;
                    case OperationResult.Ok: ProtoBuf.ProtoWriter.WriteInt32((int)1, b); break;
                    case OperationResult.Error: ProtoBuf.ProtoWriter.WriteInt32((int)2, b); break;
                    case OperationResult.Warning: ProtoBuf.ProtoWriter.WriteInt32((int)3, b); break;
                    default: ProtoBuf.ProtoWriter.ThrowEnumException(b, a.OpResult); break;
                }
            }
        }

        private static SollaRix.Services.Containers.Events.EventListContainer Read(SollaRix.Services.Containers.Events.EventListContainer a, ProtoBuf.ProtoReader b) {
            while (b.ReadFieldHeader() > 0)
                switch (b.FieldNumber) {
                    case 1: if (a == null) { ProtoBuf.ProtoReader.NoteObject(a = new SollaRix.Services.Containers.Events.EventListContainer(), b); }
                        {
                            var value = b.ReadString();
                            if (value != null)
                                a.DebugMessage = value;
                        } break;
                    case 2: if (a == null) { ProtoBuf.ProtoReader.NoteObject(a = new SollaRix.Services.Containers.Events.EventListContainer(), b); }
                        { var current = a.EventItemContainers; if (current == null) { current = new System.Collections.Generic.List<SollaRix.Services.Containers.Events.EventItemContainer>(); } var fieldNumber = b.FieldNumber; do { var tok = ProtoBuf.ProtoReader.StartSubItem(b); var item = Read((SollaRix.Services.Containers.Events.EventItemContainer)null, b); ProtoBuf.ProtoReader.EndSubItem(tok, b); current.Add(item); } while (b.TryReadFieldHeader(fieldNumber)); if ((object)a.EventItemContainers != (object)current) a.EventItemContainers = current; } break;
                    case 3: if (a == null) { ProtoBuf.ProtoReader.NoteObject(a = new SollaRix.Services.Containers.Events.EventListContainer(), b); }
                        {
                            var value = b.ReadInt32();
                            switch (value) {
                                case 0: a.OpResult = OperationResult.Nop; break;
                                case 1: a.OpResult = OperationResult.Ok; break;
                                case 2: a.OpResult = OperationResult.Error; break;
                                case 3: a.OpResult = OperationResult.Warning; break;
                                default: b.ThrowEnumException(typeof(OperationResult), value); break;
                            }
                        } break;
                    default: if (a == null) { ProtoBuf.ProtoReader.NoteObject(a = new SollaRix.Services.Containers.Events.EventListContainer(), b); }
                        b.SkipField(); break;
                }
            if (a == null) { ProtoBuf.ProtoReader.NoteObject(a = new SollaRix.Services.Containers.Events.EventListContainer(), b); }
            return a;
        }
    }
