/// <summary>
/// Marks this subclass with type id 13118 and its class name. In the full format it writes or reads
/// an empty object block after the base class's data; everything else is inherited.
/// </summary>
public class HCharacterPartData : CharacterPartData {
    public const int dataID = 13118;
    public HCharacterPartData() {
        _dataID = dataID;
    }
    public override string getDataClassName() {
        return "HCharacterPartData";
    }
    protected override void toReadBytesFull(ShineEngine.BytesReadStream stream) {
        base.toReadBytesFull(stream);
        int objPosition = stream.startReadObj();
        stream.endReadObj(objPosition);
    }
    protected override void toWriteBytesFull(ShineEngine.BytesWriteStream stream) {
        base.toWriteBytesFull(stream);
        int objPosition = stream.startWriteObj();
        stream.endWriteObj(objPosition);
    }
}
