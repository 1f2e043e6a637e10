/*
 * Static helpers over Plugin.Firebase Firestore that address documents by a
 * "Collection/DocumentId" path. The write helpers also set a "LatestTime" field to the server
 * timestamp, either in a second update after the data is saved or in the same update as an
 * increment. GetAllLatestdocumentsServer filters on that field, which lets a caller fetch only
 * documents changed after a given time. Reads come in cache and server variants. List readers
 * swallow errors and return an empty list, while single-document reads, updates and increments
 * pass exceptions to the caller.
 */
using Plugin.Firebase.Firestore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FrontSeat.Helper;

namespace FrontSeat.Core.Storage.Server
{
    public static class DatabaseOperation
    {
        /// <summary>
        /// To save an object in Firestore inside collection
        /// </summary>
        /// <param name="CollectionName">Name of the collection</param>
        /// <param name="DocumentId">Id of the document</param>
        /// <param name="model">Object to save</param>
        public static async Task AddDocumentToCollectionCustomId<T>(string CollectionName, string DocumentId, T model)
        {
            try
            {
                IFirebaseFirestore crossFirestore = CrossFirebaseFirestore.Current;
                // SetDataAsync is called with no merge options, so an existing document at this
                // path is replaced, not merged.
                var docu = crossFirestore.GetDocument(CollectionName + "/" + DocumentId);
                var id = docu.Id;
                await docu.SetDataAsync(model, null);
                // The timestamp is a second round trip after the data write; if it fails, the
                // document stays saved without a fresh LatestTime and the exception still reaches
                // the caller.
                await UpdateDocument(CollectionName, id, "LatestTime", FieldValue.ServerTimestamp());
            }
            catch (Exception e)
            {
                var error = e.Message;
                throw;
            }
        }

        /// <summary>
        /// If you dont want to assign custom Id. Firebase will assign one for you.
        /// </summary>
        public static async Task<string> AddDocumentToCollectionAutoId<T>(string CollectionName, T model)
        {
            IFirebaseFirestore crossFirestore = CrossFirebaseFirestore.Current;
            // Stays empty until a document reference exists, which tells the catch block whether
            // there is anything to clean up.
            string _id = "";
            try
            {
                // The new document's id is available here, before any data is written.
                var docu = crossFirestore.GetCollection(CollectionName).CreateDocument();
                _id = docu.Id;
                await docu.SetDataAsync(model, SetOptions.Merge());
                await UpdateDocument(CollectionName, _id, "LatestTime", FieldValue.ServerTimestamp());
                return docu.Id;
            }
            catch (Exception e)
            {
                var error = e.Message;

                // If Error Occurs just delete the document out
                if (_id != "")
                {
                    try
                    {
                        await crossFirestore.GetDocument(CollectionName + "/" + _id).DeleteDocumentAsync();
                    }
                    catch { }
                }
                return "";
            }
        }

        /// <summary>
        /// To Update properties of an object in Firestore Document
        /// </summary>
        /// <param name="CollectionName">Name of the Collection</param>
        /// <param name="documentId">Document Id on which you want to update object</param>
        /// <param name="model">Model For Upload</param>
        public static async Task UpdateDocument<T>(string CollectionName, string documentId, T model)
        {
            IFirebaseFirestore crossFirestore = CrossFirebaseFirestore.Current;

            try
            {
                // Merge overwrites only the fields present in model and keeps the document's other
                // fields.
                await crossFirestore.GetDocument(CollectionName + "/" + documentId).SetDataAsync(model, SetOptions.Merge());
                await UpdateDocument(CollectionName, documentId, "LatestTime", FieldValue.ServerTimestamp());
            }
            catch (Exception e)
            {
                var error = e.Message;
                throw;
            }
        }


        /// <summary>
        /// UpdateDataAsync changes a single field and, as a Firestore update, needs the document to
        /// already exist. The other writers call it to stamp LatestTime.
        /// </summary>
        public static async Task UpdateDocument(string CollectionName, string documentId, string PropertyName, object PropertyValue)
        {
            IFirebaseFirestore crossFirestore = CrossFirebaseFirestore.Current;

            try
            {
                await crossFirestore.GetDocument(CollectionName + "/" + documentId).UpdateDataAsync((PropertyName, PropertyValue));
            }
            catch (Exception e)
            {
                var error = e.Message;
                throw;
            }
        }

        public static async Task<List<T>> GetAlldocumentsCache<T>(string CollectionName)
        {
            IFirebaseFirestore crossFirestore = CrossFirebaseFirestore.Current;
            try
            {
                // Reads only the local Firestore cache. Any error becomes an empty list, so a
                // caller cannot tell a failure from an empty collection.
                var snaps = await crossFirestore.GetCollection(CollectionName).GetDocumentsAsync<T>(Source.Cache);
                return snaps.Documents.Select(data => data.Data).ToList();
            }
            catch (Exception e)
            {
                var error = e.Message;
                return new List<T>();
            }
        }


        public static async Task<List<T>> GetAlldocumentsServer<T>(string CollectionName)
        {
            IFirebaseFirestore crossFirestore = CrossFirebaseFirestore.Current;
            try
            {
                var snaps = await crossFirestore.GetCollection(CollectionName).GetDocumentsAsync<T>(Source.Server);
                return snaps.Documents.Select(data => data.Data).ToList();
            }
            catch (Exception e)
            {
                var error = e.Message;
                return new List<T>();
            }
        }


        /// <summary>
        /// Returns whole snapshots rather than just Data, so callers can still reach the
        /// per-document information a snapshot carries.
        /// </summary>
        public static async Task<List<IDocumentSnapshot<T>>> GetAlldocumentsSnapshotServer<T>(string CollectionName)
        {
            IFirebaseFirestore crossFirestore = CrossFirebaseFirestore.Current;
            try
            {
                var snaps = await crossFirestore.GetCollection(CollectionName).GetDocumentsAsync<T>(Source.Server);
                return snaps.Documents.ToList();
            }
            catch (Exception e)
            {
                var error = e.Message;
                return new List<IDocumentSnapshot<T>>();
            }
        }


        /// <summary>
        /// Fetches one document per id, one request at a time, in the order of ids. No exception is
        /// caught here, so one failed fetch fails the whole call.
        /// </summary>
        public static async Task<List<T>> GetDocumentsWithIdsServer<T>(string CollectionName, List<string> ids)
        {
            List<IDocumentSnapshot<T>> snapshots = new List<IDocumentSnapshot<T>>();
            IFirebaseFirestore crossFirestore = CrossFirebaseFirestore.Current;
            Debug.Print("Downloading snapshots " + DateTime.Now.ToString("H:m:s:fff"));
            foreach (var id in ids)
            {
                var snapshot = await crossFirestore.GetDocument(CollectionName + "/" + id).GetDocumentSnapshotAsync<T>(Source.Server);
                snapshots.Add(snapshot);
            }
            return GetElements(snapshots);
        }

        /// <summary>
        /// An item whose Data access throws is skipped, so the result can be shorter than the
        /// input.
        /// </summary>
        private static List<T> GetElements<T>(List<IDocumentSnapshot<T>> docs)
        {
            Debug.Print("Converting snapshots to Users " + DateTime.Now.ToString("H:m:s:fff"));
            var list = new List<T>();
            foreach (var item in docs)
            {
                try
                {
                    list.Add(item.Data);
                }
                catch { }
            }
            return list;
        }

        public static async Task<List<T>> GetBatchDocumentsServer<T>(string CollectionName, int limit, T model)
        {
            IFirebaseFirestore crossFirestore = CrossFirebaseFirestore.Current;
            try
            {

                // LimitedTo caps the count, but no ordering is applied, so this method does not
                // choose which documents come back.
                var snaps = await crossFirestore.GetCollection(CollectionName).LimitedTo(limit).GetDocumentsAsync<T>(Source.Server);
                return snaps.Documents.Select(data => data.Data).ToList();
            }
            catch (Exception e)
            {
                var error = e.Message;
                return new List<T>();
            }
        }

        public static async Task WriteIncrement<T>(string CollectionName, string documentId, string property, long value)
        {
            IFirebaseFirestore crossFirestore = CrossFirebaseFirestore.Current;

            // The increment and the timestamp go in a single update call. Errors propagate to the
            // caller.
            await crossFirestore.GetDocument(CollectionName + "/" + documentId).UpdateDataAsync((property, FieldValue.IntegerIncrement(value)), ("LatestTime", FieldValue.ServerTimestamp()));
        }

        /// <summary>
        /// Each key names a field to increment by its value. For example, {"Rides": 1, "Km": -3}
        /// adds 1 to Rides and subtracts 3 from Km in one update. An empty dictionary only stamps
        /// LatestTime.
        /// </summary>
        public static async Task WriteIncrement(string CollectionName, string documentId, Dictionary<string, long> propValues)
        {
            IFirebaseFirestore crossFirestore = CrossFirebaseFirestore.Current;

            Dictionary<object, object> dic = new Dictionary<object, object>();
            foreach (var propKey in propValues.Keys)
            {
                dic.Add(propKey, FieldValue.IntegerIncrement(propValues[propKey]));
            }
            // If propValues already contains the key "LatestTime", this Add throws
            // ArgumentException before anything is written.
            dic.Add("LatestTime", FieldValue.ServerTimestamp());
            await crossFirestore.GetDocument(CollectionName + "/" + documentId).UpdateDataAsync(dic);
        }

        /// <summary>
        /// Gets the documents changed after the given time
        /// </summary>
        /// <param name="CollectionName">Name of the collection</param>
        /// <param name="latestTime">Time after which documents were changed</param>
        public static async Task<List<T>> GetAllLatestdocumentsServer<T>(string CollectionName, DateTimeOffset latestTime)
        {
            IFirebaseFirestore crossFirestore = CrossFirebaseFirestore.Current;
            try
            {
                // The comparison is strictly greater than. Documents that lack a LatestTime field
                // do not match a Firestore where filter, so documents never written through these
                // helpers are not returned.
                var snaps = await crossFirestore.GetCollection(CollectionName).WhereGreaterThan("LatestTime", latestTime).GetDocumentsAsync<T>(Source.Server);
                return snaps.Documents.Select(data => data.Data).ToList();
            }
            catch (Exception e)
            {
                var error = e.Message;
                return new List<T>();
            }
        }

        public static async Task<T> GetDocumentCache<T>(string CollectionName, string documentId)
        {
            try
            {
                IFirebaseFirestore crossFirestore = CrossFirebaseFirestore.Current;

                // Reads from the local cache only. Unlike the list readers, failures are rethrown
                // to the caller.
                var snap = await crossFirestore.GetDocument(CollectionName + "/" + documentId).GetDocumentSnapshotAsync<T>(Source.Cache);
                return snap.Data;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public static async Task<T> GetDocumentServer<T>(string CollectionName, string documentId)
        {
            try
            {
                IFirebaseFirestore crossFirestore = CrossFirebaseFirestore.Current;

                // Same as GetDocumentCache but forces a read from the server.
                var snap = await crossFirestore.GetDocument(CollectionName + "/" + documentId).GetDocumentSnapshotAsync<T>(Source.Server);
                return snap.Data;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
