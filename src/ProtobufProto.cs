namespace ProtobufProto
{
}
