/// <summary>
/// Holds a set of long values, a long-keyed map of RecommendContactData, two int-keyed achievement
/// maps, two longs and an int. It moves them through a byte stream in two formats, and also copies,
/// compares and prints them. The simple and full read/write pairs share one field order; the full
/// pair wraps the fields in an object block and writes nested values in full form. Reads and deep
/// copies reuse an existing collection by clearing it, or create one when the field is null. Shadow
/// copy shares collection instances, while copy clones every value. initDefault supplies empty
/// collections and toRelease zeroes everything.
/// </summary>
public class HFriendPartData : FriendPartData {
    /// <summary>
    /// The declaration order differs from the order every read, write, compare and print method
    /// uses: todayLikeSets, recommendMap, lastRecommendRefreshTime, inviterPlayerId, runningDatas,
    /// completeDatas, activeTask.
    /// </summary>
    public ShineEngine.LongSet todayLikeSets;
    /// <summary>
    /// Copied into _dataID by the constructor, so every instance carries this type id.
    /// </summary>
    public const int dataID = 13119;
    /// <summary>
    /// Unlike the achievement maps, both key and value are written, so keys here need not match
    /// anything inside the value.
    /// </summary>
    public ShineEngine.LongObjectMap<RecommendContactData> recommendMap;
    /// <summary>
    /// Entries are held under each value's id. Readers and toCopy insert by value.id and writers
    /// send only values, so an entry stored under another key comes back under its id after a round
    /// trip.
    /// </summary>
    public ShineEngine.IntObjectMap<AchievementCompleteData> completeDatas;
    public long inviterPlayerId;
    /// <summary>
    /// Same id-keyed handling as completeDatas; on the wire it comes just before it.
    /// </summary>
    public ShineEngine.IntObjectMap<AchievementData> runningDatas;
    /// <summary>
    /// Plain int, always the last field read, written, compared and printed.
    /// </summary>
    public int activeTask;
    public long lastRecommendRefreshTime;
    public HFriendPartData() {
        _dataID = dataID;
    }
    /// <summary>
    /// Reads the fields back to back with no object block, in exactly the sequence
    /// toWriteBytesSimple writes them; reading them in any other order would misread every later
    /// field.
    /// </summary>
    protected override void toReadBytesSimple(ShineEngine.BytesReadStream stream) {
        base.toReadBytesSimple(stream);
        // The count prefix comes from size() on the writer's side. For zero the loop adds nothing
        // and the set is left empty, not null.
        int likeLen = stream.readLen();
        // An existing set is reused: it is cleared, then grown once to the incoming count so
        // adding does not resize repeatedly.
        if (todayLikeSets != null) {
            todayLikeSets.clear();
            todayLikeSets.ensureCapacity(likeLen);
        } else {
            todayLikeSets = new ShineEngine.LongSet();
        }
        ShineEngine.LongSet likeSet = todayLikeSets;
        // The descending index only counts entries. Keys are read in the order they were written,
        // and set membership does not depend on it.
        for (int i = likeLen - 1; i >= 0; i--) {
            long likeKey = stream.readLong();
            likeSet.add(likeKey);
        }
        int recommendLen = stream.readLen();
        if (recommendMap != null) {
            recommendMap.clear();
            recommendMap.ensureCapacity(recommendLen);
        } else {
            // A new map is sized to the count up front, while a new set above gets default
            // capacity.
            recommendMap = new ShineEngine.LongObjectMap<RecommendContactData>(recommendLen);
        }
        ShineEngine.LongObjectMap<RecommendContactData> recommendTarget = recommendMap;
        for (int i = recommendLen - 1; i >= 0; i--) {
            long recommendKey = stream.readLong();
            // Simple nested data is cast directly, so a value of another type fails with
            // InvalidCastException instead of being converted as the full read does.
            RecommendContactData recommendValue = (RecommendContactData)stream.readDataSimpleNotNull();
            recommendTarget.put(recommendKey, recommendValue);
        }
        // These two longs sit between recommendMap and runningDatas on the wire.
        lastRecommendRefreshTime = stream.readLong();
        inviterPlayerId = stream.readLong();
        int runningLen = stream.readLen();
        if (runningDatas != null) {
            runningDatas.clear();
            runningDatas.ensureCapacity(runningLen);
        } else {
            runningDatas = new ShineEngine.IntObjectMap<AchievementData>(runningLen);
        }
        ShineEngine.IntObjectMap<AchievementData> runningTarget = runningDatas;
        for (int i = runningLen - 1; i >= 0; i--) {
            // Only the value is on the wire; its id becomes the map key.
            AchievementData runningValue = (AchievementData)stream.readDataSimpleNotNull();
            runningTarget.put(runningValue.id, runningValue);
        }
        int completeLen = stream.readLen();
        if (completeDatas != null) {
            completeDatas.clear();
            completeDatas.ensureCapacity(completeLen);
        } else {
            completeDatas = new ShineEngine.IntObjectMap<AchievementCompleteData>(completeLen);
        }
        ShineEngine.IntObjectMap<AchievementCompleteData> completeTarget = completeDatas;
        for (int i = completeLen - 1; i >= 0; i--) {
            AchievementCompleteData completeValue = (AchievementCompleteData)stream.readDataSimpleNotNull();
            completeTarget.put(completeValue.id, completeValue);
        }
        // Read last to mirror toWriteBytesSimple.
        activeTask = stream.readInt();
    }
    /// <summary>
    /// Writes the sequence toReadBytesSimple expects. Each collection starts with its size() and is
    /// followed by its entries; a null collection is passed to nullObjError instead of being
    /// written.
    /// </summary>
    protected override void toWriteBytesSimple(ShineEngine.BytesWriteStream stream) {
        base.toWriteBytesSimple(stream);
        if (todayLikeSets != null) {
            stream.writeLen(todayLikeSets.size());
            if (!todayLikeSets.isEmpty()) {
                // getKeys() exposes the backing slot array, where a slot equal to getFreeValue()
                // holds no entry, and skipping those leaves the entries counted by size().
                // Example: keys {0,7,0,3} with free value 0 and size 2 writes 3, then 7.
                long freeValue = todayLikeSets.getFreeValue();
                long[] keys = todayLikeSets.getKeys();
                for (int i = keys.Length - 1; i >= 0; i--) {
                    long key = keys[i];
                    if (key != freeValue) {
                        stream.writeLong(key);
                    }
                }
            }
        } else {
            nullObjError("todayLikeSets");
        }
        if (recommendMap != null) {
            stream.writeLen(recommendMap.size());
            if (!recommendMap.isEmpty()) {
                long freeValue = recommendMap.getFreeValue();
                long[] keys = recommendMap.getKeys();
                // values[i] pairs with keys[i], so one index gives both halves of an entry.
                RecommendContactData[] values = recommendMap.getValues();
                for (int i = keys.Length - 1; i >= 0; i--) {
                    long key = keys[i];
                    if (key != freeValue) {
                        RecommendContactData value = values[i];
                        // The key goes out before its value, matching the readLong then
                        // readDataSimpleNotNull pair on the read side.
                        stream.writeLong(key);
                        if (value != null) {
                            stream.writeDataSimpleNotNull(value);
                        } else {
                            nullObjError("recommendMapV");
                        }
                    }
                }
            }
        } else {
            nullObjError("recommendMap");
        }
        stream.writeLong(lastRecommendRefreshTime);
        stream.writeLong(inviterPlayerId);
        if (runningDatas != null) {
            stream.writeLen(runningDatas.size());
            if (!runningDatas.isEmpty()) {
                // Only values are written; the reader rebuilds keys from each value's id. Keys are
                // not consulted here, so the null check is what skips unused slots of the backing
                // value array.
                AchievementData[] values = runningDatas.getValues();
                for (int i = values.Length - 1; i >= 0; i--) {
                    AchievementData value = values[i];
                    if (value != null) {
                        stream.writeDataSimpleNotNull(value);
                    }
                }
            }
        } else {
            nullObjError("runningDatas");
        }
        if (completeDatas != null) {
            stream.writeLen(completeDatas.size());
            if (!completeDatas.isEmpty()) {
                AchievementCompleteData[] values = completeDatas.getValues();
                for (int i = values.Length - 1; i >= 0; i--) {
                    AchievementCompleteData value = values[i];
                    if (value != null) {
                        stream.writeDataSimpleNotNull(value);
                    }
                }
            }
        } else {
            nullObjError("completeDatas");
        }
        // Last field, matched by the final readInt on the read side.
        stream.writeInt(activeTask);
    }
    /// <summary>
    /// Makes this object share the other's collection instances, so adding to todayLikeSets or a
    /// map afterwards changes both objects; scalar fields are copied by value.
    /// </summary>
    protected override void toShadowCopy(ShineEngine.BaseData data) {
        base.toShadowCopy(data);
        // For any other type only the base part is copied, and this class's fields keep their
        // current values.
        if (!(data is HFriendPartData)) {
            return;
        }
        HFriendPartData other = (HFriendPartData)data;
        todayLikeSets = other.todayLikeSets;
        recommendMap = other.recommendMap;
        lastRecommendRefreshTime = other.lastRecommendRefreshTime;
        inviterPlayerId = other.inviterPlayerId;
        runningDatas = other.runningDatas;
        completeDatas = other.completeDatas;
        activeTask = other.activeTask;
    }
    /// <summary>
    /// Deep copy: collections are refilled in place and every nested value is cloned, so later
    /// changes to the source do not reach this object. A null source collection sets the matching
    /// field to null and calls nullObjError.
    /// </summary>
    protected override void toCopy(ShineEngine.BaseData data) {
        base.toCopy(data);
        if (!(data is HFriendPartData)) {
            return;
        }
        HFriendPartData other = (HFriendPartData)data;
        if (other.todayLikeSets != null) {
            // Uses this object's own set rather than taking the other's, so no instance is shared.
            if (todayLikeSets != null) {
                todayLikeSets.clear();
                todayLikeSets.ensureCapacity(other.todayLikeSets.size());
            } else {
                todayLikeSets = new ShineEngine.LongSet();
            }
            ShineEngine.LongSet likeSet = todayLikeSets;
            if (!other.todayLikeSets.isEmpty()) {
                long freeValue = other.todayLikeSets.getFreeValue();
                long[] keys = other.todayLikeSets.getKeys();
                for (int i = keys.Length - 1; i >= 0; i--) {
                    long key = keys[i];
                    if (key != freeValue) {
                        likeSet.add(key);
                    }
                }
            }
        } else {
            // The source's null is mirrored before being reported, so this field never keeps stale
            // contents.
            todayLikeSets = null;
            nullObjError("todayLikeSets");
        }
        if (other.recommendMap != null) {
            if (recommendMap != null) {
                recommendMap.clear();
                recommendMap.ensureCapacity(other.recommendMap.size());
            } else {
                recommendMap = new ShineEngine.LongObjectMap<RecommendContactData>(other.recommendMap.size());
            }
            ShineEngine.LongObjectMap<RecommendContactData> recommendTarget = recommendMap;
            if (!other.recommendMap.isEmpty()) {
                long freeValue = other.recommendMap.getFreeValue();
                long[] keys = other.recommendMap.getKeys();
                RecommendContactData[] values = other.recommendMap.getValues();
                for (int i = keys.Length - 1; i >= 0; i--) {
                    long key = keys[i];
                    if (key != freeValue) {
                        RecommendContactData value = values[i];
                        RecommendContactData copied;
                        if (value != null) {
                            // clone() gives this map its own value object, and the source's
                            // instance is never stored here.
                            copied = (RecommendContactData)value.clone();
                        } else {
                            copied = null;
                            nullObjError("recommendMapU");
                        }
                        // A null source value is kept as a null entry under its key, after
                        // nullObjError is called.
                        recommendTarget.put(key, copied);
                    }
                }
            }
        } else {
            recommendMap = null;
            nullObjError("recommendMap");
        }
        // Scalars are assigned directly, in the same place they hold in the wire order.
        lastRecommendRefreshTime = other.lastRecommendRefreshTime;
        inviterPlayerId = other.inviterPlayerId;
        if (other.runningDatas != null) {
            if (runningDatas != null) {
                runningDatas.clear();
                runningDatas.ensureCapacity(other.runningDatas.size());
            } else {
                runningDatas = new ShineEngine.IntObjectMap<AchievementData>(other.runningDatas.size());
            }
            ShineEngine.IntObjectMap<AchievementData> runningTarget = runningDatas;
            if (!other.runningDatas.isEmpty()) {
                AchievementData[] values = other.runningDatas.getValues();
                for (int i = values.Length - 1; i >= 0; i--) {
                    AchievementData value = values[i];
                    if (value != null) {
                        AchievementData copied = (AchievementData)value.clone();
                        // Copies are stored under copied.id, not the source key, matching how the
                        // stream readers key this map.
                        runningTarget.put(copied.id, copied);
                    }
                }
            }
        } else {
            runningDatas = null;
            nullObjError("runningDatas");
        }
        if (other.completeDatas != null) {
            if (completeDatas != null) {
                completeDatas.clear();
                completeDatas.ensureCapacity(other.completeDatas.size());
            } else {
                completeDatas = new ShineEngine.IntObjectMap<AchievementCompleteData>(other.completeDatas.size());
            }
            ShineEngine.IntObjectMap<AchievementCompleteData> completeTarget = completeDatas;
            if (!other.completeDatas.isEmpty()) {
                AchievementCompleteData[] values = other.completeDatas.getValues();
                for (int i = values.Length - 1; i >= 0; i--) {
                    AchievementCompleteData value = values[i];
                    if (value != null) {
                        AchievementCompleteData copied = (AchievementCompleteData)value.clone();
                        completeTarget.put(copied.id, copied);
                    }
                }
            }
        } else {
            completeDatas = null;
            nullObjError("completeDatas");
        }
        activeTask = other.activeTask;
    }
    public override string getDataClassName() {
        return "HFriendPartData";
    }
    /// <summary>
    /// After the base data, all fields sit inside one object block, in the same order as the simple
    /// format.
    /// </summary>
    protected override void toReadBytesFull(ShineEngine.BytesReadStream stream) {
        base.toReadBytesFull(stream);
        // objPosition must be handed back to endReadObj at the end, and any field added must be
        // read between the two calls, matching toWriteBytesFull.
        int objPosition = stream.startReadObj();
        int likeLen = stream.readLen();
        if (todayLikeSets != null) {
            todayLikeSets.clear();
            todayLikeSets.ensureCapacity(likeLen);
        } else {
            todayLikeSets = new ShineEngine.LongSet();
        }
        ShineEngine.LongSet likeSet = todayLikeSets;
        for (int i = likeLen - 1; i >= 0; i--) {
            long likeKey = stream.readLong();
            likeSet.add(likeKey);
        }
        int recommendLen = stream.readLen();
        if (recommendMap != null) {
            recommendMap.clear();
            recommendMap.ensureCapacity(recommendLen);
        } else {
            recommendMap = new ShineEngine.LongObjectMap<RecommendContactData>(recommendLen);
        }
        ShineEngine.LongObjectMap<RecommendContactData> recommendTarget = recommendMap;
        for (int i = recommendLen - 1; i >= 0; i--) {
            long recommendKey = stream.readLong();
            RecommendContactData recommendValue;
            // Full nested data can come back as a different BaseData type, so it is type-checked
            // rather than cast.
            ShineEngine.BaseData readData = stream.readDataFullNotNull();
            if (readData != null) {
                if (readData is RecommendContactData) {
                    recommendValue = (RecommendContactData)readData;
                } else {
                    // For a non-matching type, a fresh RecommendContactData is filled from the
                    // read object by shadowCopy.
                    recommendValue = new RecommendContactData();
                    // Since the is-check above failed, this passes only when the read object's
                    // class is a base class of RecommendContactData; any other type goes to
                    // throwTypeReadError. Such a parent-typed object is accepted, and its fields
                    // are shadow-copied into the new instance.
                    if (!readData.GetType().IsAssignableFrom(typeof(RecommendContactData))) {
                        stream.throwTypeReadError(typeof(RecommendContactData), readData.GetType());
                    }
                    recommendValue.shadowCopy(readData);
                }
            } else {
                // A null result is stored as a null value under the key just read.
                recommendValue = null;
            }
            recommendTarget.put(recommendKey, recommendValue);
        }
        lastRecommendRefreshTime = stream.readLong();
        // lastRecommendRefreshTime precedes inviterPlayerId here, as in the write order.
        inviterPlayerId = stream.readLong();
        int runningLen = stream.readLen();
        if (runningDatas != null) {
            runningDatas.clear();
            runningDatas.ensureCapacity(runningLen);
        } else {
            runningDatas = new ShineEngine.IntObjectMap<AchievementData>(runningLen);
        }
        ShineEngine.IntObjectMap<AchievementData> runningTarget = runningDatas;
        for (int i = runningLen - 1; i >= 0; i--) {
            AchievementData runningValue;
            ShineEngine.BaseData readData = stream.readDataFullNotNull();
            if (readData != null) {
                if (readData is AchievementData) {
                    // Same type handling as the recommendation values: the matching type is taken
                    // as is, and a base-typed object is shadow-copied into a new AchievementData.
                    runningValue = (AchievementData)readData;
                } else {
                    runningValue = new AchievementData();
                    if (!readData.GetType().IsAssignableFrom(typeof(AchievementData))) {
                        stream.throwTypeReadError(typeof(AchievementData), readData.GetType());
                    }
                    runningValue.shadowCopy(readData);
                }
            } else {
                runningValue = null;
            }
            // The entry goes in under the value's own id, so the map key equals the id of what was
            // read.
            runningTarget.put(runningValue.id, runningValue);
        }
        int completeLen = stream.readLen();
        if (completeDatas != null) {
            completeDatas.clear();
            completeDatas.ensureCapacity(completeLen);
        } else {
            completeDatas = new ShineEngine.IntObjectMap<AchievementCompleteData>(completeLen);
        }
        ShineEngine.IntObjectMap<AchievementCompleteData> completeTarget = completeDatas;
        for (int i = completeLen - 1; i >= 0; i--) {
            AchievementCompleteData completeValue;
            ShineEngine.BaseData readData = stream.readDataFullNotNull();
            if (readData != null) {
                if (readData is AchievementCompleteData) {
                    completeValue = (AchievementCompleteData)readData;
                } else {
                    completeValue = new AchievementCompleteData();
                    if (!readData.GetType().IsAssignableFrom(typeof(AchievementCompleteData))) {
                        stream.throwTypeReadError(typeof(AchievementCompleteData), readData.GetType());
                    }
                    completeValue.shadowCopy(readData);
                }
            } else {
                completeValue = null;
            }
            completeTarget.put(completeValue.id, completeValue);
        }
        activeTask = stream.readInt();
        // Closes the block opened at the top using the saved position; it must come after
        // activeTask.
        stream.endReadObj(objPosition);
    }
    /// <summary>
    /// Mirrors toWriteBytesSimple inside an object block. Nested values go through
    /// writeDataFullNotNull, the counterpart of the readDataFullNotNull used in toReadBytesFull.
    /// </summary>
    protected override void toWriteBytesFull(ShineEngine.BytesWriteStream stream) {
        base.toWriteBytesFull(stream);
        // The position from startWriteObj is passed to endWriteObj after the last field.
        int objPosition = stream.startWriteObj();
        if (todayLikeSets != null) {
            stream.writeLen(todayLikeSets.size());
            if (!todayLikeSets.isEmpty()) {
                long freeValue = todayLikeSets.getFreeValue();
                long[] keys = todayLikeSets.getKeys();
                for (int i = keys.Length - 1; i >= 0; i--) {
                    long key = keys[i];
                    if (key != freeValue) {
                        stream.writeLong(key);
                    }
                }
            }
        } else {
            nullObjError("todayLikeSets");
        }
        if (recommendMap != null) {
            stream.writeLen(recommendMap.size());
            if (!recommendMap.isEmpty()) {
                long freeValue = recommendMap.getFreeValue();
                long[] keys = recommendMap.getKeys();
                RecommendContactData[] values = recommendMap.getValues();
                for (int i = keys.Length - 1; i >= 0; i--) {
                    long key = keys[i];
                    if (key != freeValue) {
                        RecommendContactData value = values[i];
                        // Key first, then the value in full form, as toReadBytesFull reads them.
                        stream.writeLong(key);
                        if (value != null) {
                            stream.writeDataFullNotNull(value);
                        } else {
                            nullObjError("recommendMapV");
                        }
                    }
                }
            }
        } else {
            nullObjError("recommendMap");
        }
        stream.writeLong(lastRecommendRefreshTime);
        stream.writeLong(inviterPlayerId);
        if (runningDatas != null) {
            stream.writeLen(runningDatas.size());
            if (!runningDatas.isEmpty()) {
                AchievementData[] values = runningDatas.getValues();
                for (int i = values.Length - 1; i >= 0; i--) {
                    AchievementData value = values[i];
                    if (value != null) {
                        stream.writeDataFullNotNull(value);
                    }
                }
            }
        } else {
            nullObjError("runningDatas");
        }
        if (completeDatas != null) {
            stream.writeLen(completeDatas.size());
            if (!completeDatas.isEmpty()) {
                AchievementCompleteData[] values = completeDatas.getValues();
                for (int i = values.Length - 1; i >= 0; i--) {
                    AchievementCompleteData value = values[i];
                    if (value != null) {
                        stream.writeDataFullNotNull(value);
                    }
                }
            }
        } else {
            nullObjError("completeDatas");
        }
        stream.writeInt(activeTask);
        stream.endWriteObj(objPosition);
    }
    /// <summary>
    /// Returns true only if the base part matches and every field here matches. Scalars are
    /// compared by value and collections by size, then entry by entry, with nested values compared
    /// through dataEquals. A null collection equals only a null collection.
    /// </summary>
    protected override bool toDataEquals(ShineEngine.BaseData data) {
        if (!base.toDataEquals(data)) {
            return false;
        }
        // The cast is unchecked here, so data of another type throws InvalidCastException unless
        // base.toDataEquals has already returned false.
        HFriendPartData other = (HFriendPartData)data;
        if (other.todayLikeSets != null) {
            if (todayLikeSets == null) {
                return false;
            }
            // Sizes are compared first; with equal sizes, finding every key of this set in the
            // other proves the sets equal. Example: {1,2} against {1,3} passes the size check,
            // then fails on 2.
            if (todayLikeSets.size() != other.todayLikeSets.size()) {
                return false;
            }
            ShineEngine.LongSet otherLikeSet = other.todayLikeSets;
            if (!todayLikeSets.isEmpty()) {
                long freeValue = todayLikeSets.getFreeValue();
                long[] keys = todayLikeSets.getKeys();
                for (int i = keys.Length - 1; i >= 0; i--) {
                    long key = keys[i];
                    // Free-value slots are skipped, so only real keys are looked up in the other
                    // set.
                    if (key != freeValue && !otherLikeSet.contains(key)) {
                        return false;
                    }
                }
            }
        } else if (todayLikeSets != null) {
            return false;
        }
        if (other.recommendMap != null) {
            if (recommendMap == null) {
                return false;
            }
            if (recommendMap.size() != other.recommendMap.size()) {
                return false;
            }
            ShineEngine.LongObjectMap<RecommendContactData> otherRecommendMap = other.recommendMap;
            if (!recommendMap.isEmpty()) {
                long freeValue = recommendMap.getFreeValue();
                long[] keys = recommendMap.getKeys();
                RecommendContactData[] values = recommendMap.getValues();
                for (int i = keys.Length - 1; i >= 0; i--) {
                    long key = keys[i];
                    if (key != freeValue) {
                        RecommendContactData value = values[i];
                        // The other map is looked up by key, so the slot order of the two maps
                        // does not matter.
                        RecommendContactData otherValue = otherRecommendMap.get(key);
                        if (otherValue != null) {
                            if (value == null) {
                                return false;
                            }
                            if (!value.dataEquals(otherValue)) {
                                return false;
                            }
                        } else if (value != null) {
                            return false;
                        }
                    }
                }
            }
        } else if (recommendMap != null) {
            return false;
        }
        // Scalars are compared in their wire position between the collections.
        if (lastRecommendRefreshTime != other.lastRecommendRefreshTime) {
            return false;
        }
        if (inviterPlayerId != other.inviterPlayerId) {
            return false;
        }
        if (other.runningDatas != null) {
            if (runningDatas == null) {
                return false;
            }
            if (runningDatas.size() != other.runningDatas.size()) {
                return false;
            }
            ShineEngine.IntObjectMap<AchievementData> otherRunningDatas = other.runningDatas;
            if (!runningDatas.isEmpty()) {
                // The id-keyed maps are compared by their int keys, the same way as recommendMap.
                int freeValue = runningDatas.getFreeValue();
                int[] keys = runningDatas.getKeys();
                AchievementData[] values = runningDatas.getValues();
                for (int i = keys.Length - 1; i >= 0; i--) {
                    int key = keys[i];
                    if (key != freeValue) {
                        AchievementData value = values[i];
                        AchievementData otherValue = otherRunningDatas.get(key);
                        if (otherValue != null) {
                            if (value == null) {
                                return false;
                            }
                            if (!value.dataEquals(otherValue)) {
                                return false;
                            }
                        } else if (value != null) {
                            return false;
                        }
                    }
                }
            }
        } else if (runningDatas != null) {
            return false;
        }
        if (other.completeDatas != null) {
            if (completeDatas == null) {
                return false;
            }
            if (completeDatas.size() != other.completeDatas.size()) {
                return false;
            }
            ShineEngine.IntObjectMap<AchievementCompleteData> otherCompleteDatas = other.completeDatas;
            if (!completeDatas.isEmpty()) {
                int freeValue = completeDatas.getFreeValue();
                int[] keys = completeDatas.getKeys();
                AchievementCompleteData[] values = completeDatas.getValues();
                for (int i = keys.Length - 1; i >= 0; i--) {
                    int key = keys[i];
                    if (key != freeValue) {
                        AchievementCompleteData value = values[i];
                        AchievementCompleteData otherValue = otherCompleteDatas.get(key);
                        if (otherValue != null) {
                            if (value == null) {
                                return false;
                            }
                            if (!value.dataEquals(otherValue)) {
                                return false;
                            }
                        } else if (value != null) {
                            return false;
                        }
                    }
                }
            }
        } else if (completeDatas != null) {
            return false;
        }
        // activeTask is checked last; reaching the end means every field matched.
        if (activeTask != other.activeTask) {
            return false;
        }
        return true;
    }
    /// <summary>
    /// Appends a readable dump, one tab-indented field per line: name, colon, a type label for
    /// collections, then either the element count in parentheses followed by braced entries, or
    /// =null. Example: a set holding 5 and 9 prints todayLikeSets:Set&lt;long&gt;(2), a new line, a
    /// left brace, each key on its own tabbed line, then a right brace.
    /// </summary>
    protected override void toWriteDataString(ShineEngine.DataWriter writer) {
        base.toWriteDataString(writer);
        writer.writeTabs();
        writer.sb.Append("todayLikeSets");
        writer.sb.Append(':');
        writer.sb.Append("Set<long>");
        if (todayLikeSets != null) {
            writer.sb.Append('(');
            writer.sb.Append(todayLikeSets.size());
            writer.sb.Append(')');
            writer.writeEnter();
            writer.writeLeftBrace();
            if (!todayLikeSets.isEmpty()) {
                long freeValue = todayLikeSets.getFreeValue();
                long[] keys = todayLikeSets.getKeys();
                for (int i = keys.Length - 1; i >= 0; i--) {
                    long key = keys[i];
                    // Free slots are not entries and are not printed.
                    if (key != freeValue) {
                        writer.writeTabs();
                        writer.sb.Append(key);
                        writer.writeEnter();
                    }
                }
            }
            writer.writeRightBrace();
        } else {
            // A null set prints as todayLikeSets:Set<long>=null on one line.
            writer.sb.Append("=null");
        }
        writer.writeEnter();
        writer.writeTabs();
        writer.sb.Append("recommendMap");
        writer.sb.Append(':');
        writer.sb.Append("Map<long,RecommendContactData>");
        if (recommendMap != null) {
            writer.sb.Append('(');
            writer.sb.Append(recommendMap.size());
            writer.sb.Append(')');
            writer.writeEnter();
            writer.writeLeftBrace();
            if (!recommendMap.isEmpty()) {
                long freeValue = recommendMap.getFreeValue();
                long[] keys = recommendMap.getKeys();
                RecommendContactData[] values = recommendMap.getValues();
                for (int i = keys.Length - 1; i >= 0; i--) {
                    long key = keys[i];
                    if (key != freeValue) {
                        RecommendContactData value = values[i];
                        writer.writeTabs();
                        writer.sb.Append(key);
                        writer.sb.Append(':');
                        if (value != null) {
                            // A nested value prints through its own writeDataString after the key
                            // and colon; a null value prints as RecommendContactData=null.
                            value.writeDataString(writer);
                        } else {
                            writer.sb.Append("RecommendContactData=null");
                        }
                        writer.writeEnter();
                    }
                }
            }
            writer.writeRightBrace();
        } else {
            writer.sb.Append("=null");
        }
        writer.writeEnter();
        writer.writeTabs();
        writer.sb.Append("lastRecommendRefreshTime");
        writer.sb.Append(':');
        // Scalars print as name:value with no type label.
        writer.sb.Append(lastRecommendRefreshTime);
        writer.writeEnter();
        writer.writeTabs();
        writer.sb.Append("inviterPlayerId");
        writer.sb.Append(':');
        writer.sb.Append(inviterPlayerId);
        writer.writeEnter();
        writer.writeTabs();
        writer.sb.Append("runningDatas");
        writer.sb.Append(':');
        writer.sb.Append("Map<int,AchievementData>");
        if (runningDatas != null) {
            writer.sb.Append('(');
            // The count shown is size(), the number of live entries, not the length of the backing
            // array.
            writer.sb.Append(runningDatas.size());
            writer.sb.Append(')');
            writer.writeEnter();
            writer.writeLeftBrace();
            if (!runningDatas.isEmpty()) {
                int freeValue = runningDatas.getFreeValue();
                int[] keys = runningDatas.getKeys();
                AchievementData[] values = runningDatas.getValues();
                for (int i = keys.Length - 1; i >= 0; i--) {
                    int key = keys[i];
                    if (key != freeValue) {
                        AchievementData value = values[i];
                        writer.writeTabs();
                        // The key printed comes from the backing key array, so it can differ from
                        // the value's own id if an entry was stored under another key.
                        writer.sb.Append(key);
                        writer.sb.Append(':');
                        if (value != null) {
                            value.writeDataString(writer);
                        } else {
                            writer.sb.Append("AchievementData=null");
                        }
                        writer.writeEnter();
                    }
                }
            }
            writer.writeRightBrace();
        } else {
            writer.sb.Append("=null");
        }
        writer.writeEnter();
        writer.writeTabs();
        writer.sb.Append("completeDatas");
        writer.sb.Append(':');
        writer.sb.Append("Map<int,AchievementCompleteData>");
        if (completeDatas != null) {
            writer.sb.Append('(');
            writer.sb.Append(completeDatas.size());
            writer.sb.Append(')');
            writer.writeEnter();
            writer.writeLeftBrace();
            if (!completeDatas.isEmpty()) {
                int freeValue = completeDatas.getFreeValue();
                int[] keys = completeDatas.getKeys();
                AchievementCompleteData[] values = completeDatas.getValues();
                for (int i = keys.Length - 1; i >= 0; i--) {
                    int key = keys[i];
                    if (key != freeValue) {
                        AchievementCompleteData value = values[i];
                        writer.writeTabs();
                        writer.sb.Append(key);
                        writer.sb.Append(':');
                        if (value != null) {
                            value.writeDataString(writer);
                        } else {
                            writer.sb.Append("AchievementCompleteData=null");
                        }
                        writer.writeEnter();
                    }
                }
            }
            writer.writeRightBrace();
        } else {
            writer.sb.Append("=null");
        }
        writer.writeEnter();
        writer.writeTabs();
        writer.sb.Append("activeTask");
        writer.sb.Append(':');
        writer.sb.Append(activeTask);
        writer.writeEnter();
    }
    /// <summary>
    /// Gives every collection an empty instance, so a fresh object can be written, copied and
    /// compared without reaching nullObjError. The scalar fields here are not set.
    /// </summary>
    public override void initDefault() {
        base.initDefault();
        todayLikeSets = new ShineEngine.LongSet();
        recommendMap = new ShineEngine.LongObjectMap<RecommendContactData>();
        runningDatas = new ShineEngine.IntObjectMap<AchievementData>();
        completeDatas = new ShineEngine.IntObjectMap<AchievementCompleteData>();
    }
    /// <summary>
    /// Resets every field to null or zero. Collections are dropped rather than cleared, so a later
    /// read or copy creates new ones, while a write reaches nullObjError until initDefault runs.
    /// </summary>
    protected override void toRelease(ShineEngine.DataPool pool) {
        base.toRelease(pool);
        todayLikeSets = null;
        recommendMap = null;
        lastRecommendRefreshTime = 0L;
        inviterPlayerId = 0L;
        runningDatas = null;
        completeDatas = null;
        activeTask = 0;
    }
}
