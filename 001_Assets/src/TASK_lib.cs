/*
 * Groups work items, tracks how many of them are done, and keeps the groups in the shared
 * GV.TASKS.MultiTASKS table. A MultiTASK fills its item array from index 0 and counts items added
 * and items ready, deriving percent from those two counts; Add_ITEM also gives each item its
 * rootTASK. Anadir_MultiTASK places groups in the table, Find_MultiTASK searches it from the top
 * down, and Delete_FINISHED_MultiTASKs removes old finished groups and compacts the table. An item
 * is completed through its rootTASK so it is counted once, and completion then cascades to its
 * WaitingTASKs. FollowT runs a web request as a coroutine and completes the item when the response
 * arrives.
 */
namespace ALL {
    using System.Collections;
    using UnityEngine;

    public static class TASK_lib {
        /// <summary>
        /// A group of TASK_ITEMs whose progress is the share of its items marked ready, not the
        /// average of the items' own percent values.
        /// </summary>
        public class MultiTASK : ATLAS_OBJECT {
            /// <summary>
            /// Filled from index 0 by Add_ITEM and never cleared slot by slot, so items stay
            /// contiguous; that is why the lookups stop at the first null.
            /// </summary>
            public TASK_lib.TASK_ITEM[] tasks;

            /// <summary>
            /// Number of items added, kept as a float so RefreshPercent divides without casting.
            /// </summary>
            public float Count = 0f;

            /// <summary>
            /// Raised once per item by the Set_ITEM_Ready overloads and by FileUNFOUND_CleanTASKS;
            /// the not-yet-ready checks keep an item from being counted twice.
            /// </summary>
            public float Count_Ready = 0f;

            /// <summary>
            /// Count_Ready / Count, e.g. 3 ready of 4 added gives 0.75; it is recomputed only by
            /// RefreshPercent.
            /// </summary>
            public float percent = 0f;

            /// <summary>
            /// Unity frame of construction; Delete_FINISHED_MultiTASKs removes a finished group
            /// only once more than 2000 frames have passed since this value.
            /// </summary>
            public int FrameCreated = 0;

            /// <summary>
            /// When true, both Delete and DeleteAfterInactive5min return without doing anything, so
            /// the group stays in the table even after it reaches 100%.
            /// </summary>
            public bool DoNotDelete = false;
            /// <summary>
            /// Starts with five empty item slots; the group is not in GV.TASKS until it is passed
            /// to Anadir_MultiTASK, Add or Translate.
            /// </summary>
            public MultiTASK(string ID, int i) {
                SetID(ID);
                tasks = new TASK_lib.TASK_ITEM[5];
                FrameCreated = Time.frameCount;
            }

            /// <summary>
            /// Linear search for the first item whose ID equals a fixed string; it returns null if
            /// no item has that ID.
            /// </summary>
            public TASK_lib.TASK_ITEM main() {
                int i;
                i = 0;
                while (i < tasks.Length) {
                    if (tasks[i] != null && tasks[i].ID() == Ionic.Zlib.SharedUtils.Ⴈ(220642442,8)) {
                        return tasks[i];
                    }
                    i++;
                }
                return null;
            }

            /// <summary>
            /// Slot 0 holds the first item added, or null while the group is empty.
            /// </summary>
            public TASK_lib.TASK_ITEM first() {
                return tasks[0];
            }

            /// <summary>
            /// Must be run as a Unity coroutine; it waits 20 seconds and then deletes the group
            /// only if percent is exactly 1 at that moment.
            /// </summary>
            public IEnumerator DeleteAfterInactive5min() {
                if (DoNotDelete) {
                    yield break;
                }
                yield return new WaitForSeconds(20f);
                if (percent == 1f) {
                    Delete();
                }
            }

            /// <summary>
            /// Marks the group as removed rather than dropping it: NULL = true lets
            /// Anadir_MultiTASK reuse its table slot and lets the compaction passes move entries
            /// over it.
            /// </summary>
            public void Delete() {
                if (DoNotDelete) {
                    return;
                }
                NULL = true;
                SetID(GV_packs.STAGEs.Ⴃ(2129456485,1));
                // With tasks null, the item methods that loop over tasks cannot be used on this
                // instance any more.
                tasks = null;
                Count = 0f;
                Count_Ready = 0f;
                percent = 0f;
            }

            /// <summary>
            /// With Count at 0 this is 0/0 in float arithmetic, so percent is only meaningful after
            /// the first Add_ITEM.
            /// </summary>
            public void RefreshPercent() {
                percent = Count_Ready / Count;
            }

            /// <summary>
            /// Puts the item in the first empty slot, links it back to this group, and updates both
            /// this group's count and the global sub-task counter.
            /// </summary>
            public TASK_lib.TASK_ITEM Add_ITEM(TASK_lib.TASK_ITEM DT_Item) {
                int i;
                i = 0;
                while (i < tasks.Length) {
                    if (tasks[i] == null) {
                        tasks[i] = DT_Item;
                        tasks[i].rootTASK = this;
                        Count++;
                        GV.TASKS.subTASKcount++;
                        RefreshPercent();
                        // With the starting length of 5, the condition first holds on the fourth
                        // add (4 + 2 > 5), before the array is full.
                        if(Count + 2 > tasks.Length) {
                            MEM_lib.Grow_Builtin(ref tasks);
                        }
                        return tasks[i];
                    }
                    i++;
                }
                // Reached only when every slot is taken; the item is then not linked or counted.
                return null;
            }

            /// <summary>
            /// Returns true as soon as an item with this ID is found among the filled slots.
            /// </summary>
            public bool Check_ITEM(string ID) {
                bool FOUND;
                int i;
                FOUND = false;
                i = 0;
                while (i < tasks.Length) {
                    if (tasks[i] == null) {
                        break;
                    }
                    if (tasks[i].ID() == ID) {
                        FOUND = true;
                        break;
                    }
                    i++;
                }
                return FOUND;
            }

            /// <summary>
            /// Marks the first not-yet-ready item with this ID as complete and returns it. Unlike
            /// TASK_ITEM.Set_ITEM_Ready, it does not notify the item's WaitingTASKs.
            /// </summary>
            public TASK_lib.TASK_ITEM Set_ITEM_Ready(string ItemID) {
                bool ERROR_ItemID;
                int i;
                ERROR_ItemID = false;
                i = 0;
                while (i < tasks.Length) {
                    if (tasks[i] == null) {
                        break;
                    }
                    // An item that is already ready does not match, so a second call for the same
                    // ID falls through to the error log and returns null.
                    if (tasks[i].ID() == ItemID && !tasks[i].ready) {
                        Count_Ready++;
                        tasks[i].ready = true;
                        tasks[i].percent = 1f;
                        RefreshPercent();
                        ERROR_ItemID = true;
                        return tasks[i];
                    }
                    i++;
                }
                if (!ERROR_ItemID) {
                    Debug.LogError(TIMELINE_lib.ModInf_flash.Ⴈ(COLOR_lib.RGB_HSL_parser.Ⴃ(1429669426,4),ItemID,GV_packs.GUIs.Ⴄ(1537473709,7),ID(),848,780));
                }
                return null;
            }

            /// <summary>
            /// Does not check that TI belongs to this group. Repeat calls keep Count_Ready
            /// unchanged but still reset TI.percent to 1.
            /// </summary>
            public TASK_lib.TASK_ITEM Set_ITEM_Ready(TASK_lib.TASK_ITEM TI) {
                if (!TI.ready) {
                    Count_Ready++;
                }
                TI.ready = true;
                TI.percent = 1f;
                RefreshPercent();
                return TI;
            }

            /// <summary>
            /// Changes only the item's own percent; the group's percent is count-based and stays
            /// the same until an item is marked ready.
            /// </summary>
            public void Set_ITEM_Percent(string ItemID, float percent) {
                bool ERROR_ItemID;
                int i;
                ERROR_ItemID = false;
                i = 0;
                while (i < tasks.Length) {
                    if (tasks[i] == null) {
                        break;
                    }
                    if (tasks[i].ID() == ItemID) {
                        tasks[i].percent = percent;
                        ERROR_ItemID = true;
                        break;
                    }
                    i++;
                }
                if (!ERROR_ItemID) {
                    Debug.LogError(TIMELINE_lib.ModInf_flash.Ⴈ(COLOR_lib.RGB_HSL_parser.Ⴃ(1429669428,2),ItemID,GV_packs.GUIs.Ⴄ(1537473707,1),ID(),330,278));
                }
            }

            /// <summary>
            /// Returns the first item whose ID matches, otherwise logs an error naming the ID and
            /// this group and returns null.
            /// </summary>
            public TASK_lib.TASK_ITEM Find_ITEM(string ItemID) {
                bool ERROR_ItemID;
                int i;
                ERROR_ItemID = false;
                i = 0;
                while (i < tasks.Length) {
                    if (tasks[i] == null) {
                        break;
                    }
                    if (tasks[i].ID() == ItemID) {
                        ERROR_ItemID = true;
                        return tasks[i];
                    }
                    i++;
                }
                if (!ERROR_ItemID) {
                    Debug.LogError(TIMELINE_lib.ModInf_flash.Ⴈ(COLOR_lib.RGB_HSL_parser.Ⴃ(1429669431,1),ItemID,GV_packs.GUIs.Ⴄ(1537473710,4),ID(),899,991));
                }
                return null;
            }

            /// <summary>
            /// Writes one debug line per unfinished item with its index, ID, ITEM_ID and percent;
            /// items that are ready are skipped.
            /// </summary>
            public void Log() {
                int i;
                i = 0;
                while (i < tasks.Length) {
                    if (tasks[i] == null) {
                        break;
                    }
                    if (!tasks[i].ready) {
                        Debug.Log(SHAPES_lib.Convexhull.Ⴗ(new object[]
{
                        i,
                        ATLAS_XmlDocument.Ⴍ(403474781,6),
                        tasks[i].ID(),
                        LOG_lib.Ⴈ(1800803183,4),
                        tasks[i].ITEM_ID,
                        LOG_lib.Ⴈ(1800803181,6),
                        tasks[i].percent
                        },99,0));
                    }
                    i++;
                }
            }

            // la registra en GV.TASKS (como Anadir_MultiTASK) y la devuelve
            public TASK_lib.MultiTASK Translate(bool DoNotDelete) {
                // The flag is set before registration, so Delete_FINISHED_MultiTASKs can never
                // delete this group once it is stored.
                this.DoNotDelete = DoNotDelete;
                return TASK_lib.Anadir_MultiTASK(this);
            }

            /// <summary>
            /// Static shorthand for Anadir_MultiTASK with no change to the group.
            /// </summary>
            public static TASK_lib.MultiTASK Add(TASK_lib.MultiTASK DT) {
                return TASK_lib.Anadir_MultiTASK(DT);
            }
        }


        /// <summary>
        /// Stores DT in the first slot that is null or marked NULL and clears its NULL flag. When
        /// no slot is free DT is not stored, but it is still returned and the index still rises.
        /// </summary>
        public static TASK_lib.MultiTASK Anadir_MultiTASK(TASK_lib.MultiTASK DT) {
            int i;
            i = 0;
            while (i < GV.TASKS.MultiTASKS.Length) {
                if (GV.TASKS.MultiTASKS[i] == null || GV.TASKS.MultiTASKS[i].NULL) {
                    GV.TASKS.MultiTASKS[i] = DT;
                    GV.TASKS.MultiTASKS[i].NULL = false;
                    break;
                }
                i++;
            }
            // The index rises on every call, even when an old slot is reused, so it counts
            // registrations since the last compaction rather than occupied slots.
            GV.TASKS.MultiTASKS_index++;
            // For a table of length 10, the cleanup runs once the index reaches 8.
            if (GV.TASKS.MultiTASKS_index >= GV.TASKS.MultiTASKS.Length - 2) {
                TASK_lib.Delete_FINISHED_MultiTASKs();
            }
            return DT;
        }

        /// <summary>
        /// Registers the group first, then adds an item with a fixed ID whose ITEM_ID is the given
        /// value.
        /// </summary>
        public static TASK_lib.MultiTASK Anadir_MultiTASK_withMain(TASK_lib.MultiTASK DT,string MainIem_IdemID) {
            DT = TASK_lib.Anadir_MultiTASK(DT);
            DT.Add_ITEM(new TASK_lib.TASK_ITEM(Ionic.Zlib.SharedUtils.Ⴈ(220642437,7),MainIem_IdemID));
            return DT;
        }

        /// <summary>
        /// Walks the table from the top down and marks every unfinished item whose ITEM_ID matches
        /// as ready, so groups stop waiting on an item that will not arrive.
        /// </summary>
        public static void FileUNFOUND_CleanTASKS(string UNFOUND_ITEM_ID) {
            int i;
            int j;
            // Clamped so the start index stays inside the table even when the registration counter
            // has grown past its end.
            i = Mathf.Min(GV.TASKS.MultiTASKS_index,GV.TASKS.MultiTASKS.Length - 1);
            while (i >= 0) {
                j = 0;
                // Only the first Count slots are scanned, and scanning of a group stops once its
                // percent reaches 1.
                while (j < GV.TASKS.MultiTASKS[i].Count && GV.TASKS.MultiTASKS[i].percent < 1f) {
                    if (GV.TASKS.MultiTASKS[i].tasks[j] == null) {
                        break;
                    }
                    // Unlike Set_ITEM_Ready, this leaves the item's percent and its WaitingTASKs
                    // unchanged; only the group's count and percent move.
                    if (!GV.TASKS.MultiTASKS[i].tasks[j].ready &&
                        GV.TASKS.MultiTASKS[i].tasks[j].ITEM_ID == UNFOUND_ITEM_ID) {
                        GV.TASKS.MultiTASKS[i].tasks[j].ready = true;
                        GV.TASKS.MultiTASKS[i].Count_Ready += 1f;
                        GV.TASKS.MultiTASKS[i].RefreshPercent();
                        Debug.LogWarning(SHAPES_lib.Convexhull.Ⴗ(new object[]
                        {
                        LOG_lib.Ⴈ(1800804117,0),
                        GV.TASKS.MultiTASKS[i].tasks[j].ID(),
                        ATLAS_XmlDocument.Ⴍ(403474762,8),
                        GV.TASKS.MultiTASKS[i].percent
                        },46,77));
                    }
                    j++;
                }
                i--;
            }
        }

        /// <summary>
        /// Searches from the top of the used range down to 0, so an entry moved to a lower slot by
        /// compaction is still found.
        /// </summary>
        public static TASK_lib.MultiTASK Find_MultiTASK(string ID) {
            int i;
            if (ID == GV_packs.STAGEs.Ⴃ(2129456487,3)) {
                return null;
            }
            // Starts one slot above the registration index, capped at the last slot of the table.
            i = Mathf.Min(GV.TASKS.MultiTASKS_index + 1,GV.TASKS.MultiTASKS.Length - 1);
            while (i >= 0) {
                if (GV.TASKS.MultiTASKS[i] != null && GV.TASKS.MultiTASKS[i].ID() == ID) {
                    return GV.TASKS.MultiTASKS[i];
                }
                i--;
            }
            return null;
        }

        /// <summary>
        /// Moves the highest non-null entry into the lowest null or NULL slot and lowers the
        /// registration index by one. It always returns null.
        /// </summary>
        static TASK_lib.MultiTASK ReOrder_MultiTASK() {
            int last;
            int free;
            int j;
            last = 0;
            // Finds last, the highest occupied slot in the used range; if none is found, last
            // stays 0.
            j = Mathf.Min(GV.TASKS.MultiTASKS_index + 1,GV.TASKS.MultiTASKS.Length - 1);
            while (j >= 0) {
                if (GV.TASKS.MultiTASKS[j] != null) {
                    last = j;
                    break;
                }
                j--;
            }
            free = 0;
            j = 0;
            // Finds free, the lowest empty or NULL slot below the bound; if none is found, free
            // stays 0, so the move targets slot 0.
            while (j < Mathf.Min(GV.TASKS.MultiTASKS_index + 1,GV.TASKS.MultiTASKS.Length - 1)) {
                if (GV.TASKS.MultiTASKS[j] == null || GV.TASKS.MultiTASKS[j].NULL) {
                    free = j;
                    break;
                }
                j++;
            }
            // The entry is moved, not copied: its old slot becomes null.
            GV.TASKS.MultiTASKS[free] = GV.TASKS.MultiTASKS[last];
            GV.TASKS.MultiTASKS[last] = null;
            GV.TASKS.MultiTASKS_index--;
            return null;
        }

        /// <summary>
        /// The first pass deletes groups that are complete and more than 2000 frames old. The
        /// second pass compacts whatever null or NULL slots remain.
        /// </summary>
        public static void Delete_FINISHED_MultiTASKs() {
            int TIME;
            TIME = Time.frameCount;
            int i;
            i = 0;
            while (i < Mathf.Min(GV.TASKS.MultiTASKS_index + 1,GV.TASKS.MultiTASKS.Length - 1)) {
                if (GV.TASKS.MultiTASKS[i] != null) {
                    // Delete does nothing for DoNotDelete groups, but ReOrder_MultiTASK still runs
                    // after the call.
                    if (GV.TASKS.MultiTASKS[i].percent >= 1f && TIME - GV.TASKS.MultiTASKS[i].FrameCreated > 2000) {
                        GV.TASKS.MultiTASKS[i].Delete();
                        ReOrder_MultiTASK();
                    }
                }
                i++;
            }
            // The loop bound is recomputed each time because every ReOrder_MultiTASK call lowers
            // the registration index.
            i = 0;
            while (i < Mathf.Min(GV.TASKS.MultiTASKS_index + 1,GV.TASKS.MultiTASKS.Length - 1)) {
                if (GV.TASKS.MultiTASKS[i] == null || GV.TASKS.MultiTASKS[i].NULL) {
                    ReOrder_MultiTASK();
                }
                i++;
            }
        }

        /// <summary>
        /// One unit of work inside a MultiTASK, possibly backed by a web request; finishing it can
        /// finish the tasks waiting on it.
        /// </summary>
        public class TASK_ITEM : ATLAS_OBJECT {
            public string ITEM_ID;

            public bool ready;

            public float percent;

            public bool error;

            public string server_msg;

            public string resource_id;

            public ATLAS_OBJECT atlas_object;

            /// <summary>
            /// Set by MultiTASK.Add_ITEM. While it is null, Set_ITEM_Ready() does nothing and
            /// StringPath cannot be used.
            /// </summary>
            public TASK_lib.MultiTASK rootTASK;

            /// <summary>
            /// Tasks completed in turn when this one completes; each one receives this task's error
            /// flag and a message built from its server_msg.
            /// </summary>
            public TASK_lib.TASK_ITEM[] WaitingTASKs;

            GUI_lib.ERROR.Ⴓ pendingRecipients;

            /// <summary>
            /// Stores newR at the current count and advances the count. The array starts with two
            /// slots in both constructors, and MEM_lib.Grow_Builtin is called after every append.
            /// </summary>
            public void anadir_RECIPIENTE_PENDIENTE(RECIPIENTES_PENDIENTES_mainclass.RECIPIENTE_PENDIENTE newR) {
                pendingRecipients.Ⴗ[pendingRecipients.Ⴄ] = newR;
                pendingRecipients.Ⴄ = pendingRecipients.Ⴄ + 1;
                MEM_lib.Grow_Builtin(ref pendingRecipients.Ⴗ);
            }

            /// <summary>
            /// Sets up the same defaults as the two-argument constructor, but passes a fixed string
            /// as ITEM_ID.
            /// </summary>
            public TASK_ITEM(string ID) {
                ready = false;
                percent = 0f;
                error = false;
                server_msg = GV_packs.STAGEs.Ⴃ(2129456480,4);
                resource_id = GV_packs.STAGEs.Ⴃ(2129456487,3);
                pendingRecipients.Ⴗ = new RECIPIENTES_PENDIENTES_mainclass.RECIPIENTE_PENDIENTE[2];
                pendingRecipients.Ⴄ = 0;
                init(ID,GV_packs.STAGEs.Ⴃ(2129456484,0));
            }

            public TASK_ITEM(string ID,string ITEM_ID) {
                ready = false;
                percent = 0f;
                error = false;
                server_msg = GV_packs.STAGEs.Ⴃ(2129456483,7);
                resource_id = GV_packs.STAGEs.Ⴃ(2129456480,4);
                pendingRecipients.Ⴗ = new RECIPIENTES_PENDIENTES_mainclass.RECIPIENTE_PENDIENTE[2];
                pendingRecipients.Ⴄ = 0;
                init(ID,ITEM_ID);
            }

            /// <summary>
            /// Shared by both constructors; WaitingTASKs starts empty rather than null, so
            /// CleanWaitingTASKS can loop over it straight away.
            /// </summary>
            void init(string ID,string ITEM_ID) {
                SetID(ID);
                this.ITEM_ID = ITEM_ID;
                WaitingTASKs = new TASK_lib.TASK_ITEM[0];
            }

            /// <summary>
            /// Builds a path from the group ID and this task's ID, so rootTASK must already be set.
            /// </summary>
            public string StringPath() {
                return TIMELINE_lib.ModInf_flash.Ⴈ(GV_packs.STAGEs.Ⴃ(2129456810,4),rootTASK.ID(),TIMELINE_lib.ModInf_hide.Ⴄ(1109587088,6),ID(),534,586);
            }

            /// <summary>
            /// Completion goes through the group so it is counted once, then cascades. Each waiting
            /// task runs this same method, so completion spreads along chains of waiting tasks.
            /// </summary>
            public TASK_lib.TASK_ITEM Set_ITEM_Ready() {
                if (!(rootTASK == null)) {
                    rootTASK.Set_ITEM_Ready(this);
                    // The message combines this task's ID and its server_msg, and the error flag
                    // is passed down to every waiting task.
                    CleanWaitingTASKS(error,TIMELINE_lib.ModInf_flash.Ⴈ(Ionic.Zlib.SharedUtils.Ⴈ(220642440,3),ID(),ATLAS_XmlDocument.Ⴍ(403474762,3),server_msg,69,25));
                }
                return this;
            }

            /// <summary>
            /// Copies the list into an array one slot longer for each add; duplicates are kept, so
            /// a task added twice is completed twice.
            /// </summary>
            public void Add_WaitingTask(TASK_lib.TASK_ITEM WT) {
                TASK_lib.TASK_ITEM[] array;
                int i;
                if (WaitingTASKs == null) {
                    WaitingTASKs = new TASK_lib.TASK_ITEM[0];
                }
                array = new TASK_lib.TASK_ITEM[WaitingTASKs.Length + 1];
                i = 0;
                while (i < WaitingTASKs.Length) {
                    array[i] = WaitingTASKs[i];
                    i++;
                }
                array[array.Length - 1] = WT;
                WaitingTASKs = array;
            }

            /// <summary>
            /// Stops at the first null entry.
            /// </summary>
            public void CleanWaitingTASKS(bool error,string MsgForWaitingTASKs) {
                int i;
                i = 0;
                while (i < WaitingTASKs.Length) {
                    if (WaitingTASKs[i] == null) {
                        break;
                    }
                    // Each waiting task's error and server_msg are overwritten before it
                    // completes, so what it passes on to its own waiting tasks is built from this
                    // message.
                    WaitingTASKs[i].error = error;
                    WaitingTASKs[i].server_msg = MsgForWaitingTASKs;
                    WaitingTASKs[i].Set_ITEM_Ready();
                    i++;
                }
            }

            /// <summary>
            /// Delegates to TRANS_lib.parseTRANSLATION with this task; text is passed by reference
            /// and may be changed there.
            /// </summary>
            public string ViewMODE(ref string text, string[] recipiente) {
                return TRANS_lib.parseTRANSLATION(this, ref text, recipiente);
            }

            /// <summary>
            /// Both instruction methods hand this task and the instruction to
            /// ENLACER_lib.ComunicateWithSever; the second one also passes parameter values.
            /// </summary>
            public void SET_Instruction(ENLACER_lib.ATLAS_Instruction Instruction) {
                ENLACER_lib.ComunicateWithSever(this, Instruction);
            }

            public void Add_INSTRUCTION(ENLACER_lib.ATLAS_Instruction Instruction, params string[] ParamFieldsValues) {
                ENLACER_lib.ComunicateWithSever(this, Instruction, ParamFieldsValues);
            }

            // petición web directa (acceso web de LOADER_Script): 'method' GET o POST a la dirección packURL
            // (o ITEM_ID), 'fields' en forma "a=1&b=2" (valores cifrados con ENC_lib si useDES); la respuesta queda en uwr y xmlDoc
            public string method = "GET";
            public string fields = string.Empty;
            public bool useDES = false;
            public WWW uwr;
            public System.Xml.XmlDocument xmlDoc;
            public bool NetError = false;
            public string msg = string.Empty;
            public string fullErrorText = string.Empty;

            // datos de un paquete (GUI_CONTROLLER.STeP_Loader -> LOADER_Script.CheckPACKSTATUS)
            public string packURL, code, name, title, description;
            public bool local;

            /// <summary>
            /// Unity coroutine: it sends the request, waits for it to finish, stores the result in
            /// xmlDoc or fullErrorText, and then completes the task.
            /// </summary>
            public IEnumerator FollowT() {
                // packURL takes priority; ITEM_ID is used only when packURL is null or empty.
                string url = string.IsNullOrEmpty(packURL) ? ITEM_ID : packURL;
                // Only the exact string "POST" sends a form; any other value of method sends a GET
                // request.
                if (method == "POST") {
                    WWWForm form = new WWWForm();
                    // For example, "a=1&b" becomes field a with value "1" and field b with an
                    // empty value; empty pairs from "&&" are skipped.
                    foreach (string pair in fields.Split('&')) {
                        if (pair == string.Empty) {
                            continue;
                        }
                        int eq = pair.IndexOf('=');
                        string field = eq < 0 ? pair : pair.Substring(0, eq);
                        // The text is split at the first '=' only, so a value may itself contain
                        // '='. Names and values are unescaped; only values are encrypted when
                        // useDES is set.
                        string value = eq < 0 ? string.Empty : WWW.UnEscapeURL(pair.Substring(eq + 1));
                        form.AddField(WWW.UnEscapeURL(field), useDES ? ENC_lib.EncryptAndConverToBase64(value) : value);
                    }
                    uwr = new WWW(url, form);
                } else {
                    // For GET, fields is appended as it is, with no escaping or encryption.
                    uwr = new WWW(fields == string.Empty ? url : url + "?" + fields);
                }
                // Resumes once the WWW request has finished, whether it succeeded or failed.
                yield return uwr;

                // A new document is created even when the request fails; in that case it stays
                // empty and the details are kept in fullErrorText.
                xmlDoc = new System.Xml.XmlDocument();
                if (uwr.error != null) {
                    error = true;
                    fullErrorText = uwr.error + "\n" + uwr.text;
                } else {
                    try {
                        xmlDoc.LoadXml(uwr.text);
                    } catch (System.Xml.XmlException) {
                        // respuesta que no es XML (JSON): su texto en <info>, como la raíz de LOADER_Script.JsonToXml
                        xmlDoc.LoadXml("<info/>");
                        xmlDoc.DocumentElement.InnerText = uwr.text;
                    }
                }
                // A task with no group is marked complete here directly, because Set_ITEM_Ready()
                // does nothing without rootTASK and its WaitingTASKs are not notified in that
                // case.
                if (rootTASK != null) {
                    Set_ITEM_Ready();
                } else {
                    ready = true;
                    percent = 1f;
                }
            }
        }
    }
}
