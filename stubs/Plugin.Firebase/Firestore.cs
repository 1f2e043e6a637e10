// Stand-in for Plugin.Firebase (Firestore): one in-memory database for the process, documents kept as field maps.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Plugin.Firebase.Firestore
{
    public static class CrossFirebaseFirestore
    {
        public static IFirebaseFirestore Current { get; } = new FirebaseFirestoreImplementation();
    }

    internal sealed class FirebaseFirestoreImplementation : IFirebaseFirestore
    {
        private readonly Dictionary<string, SortedDictionary<string, Dictionary<string, object>>> collections =
            new Dictionary<string, SortedDictionary<string, Dictionary<string, object>>>();

        public ICollectionReference GetCollection(string collectionPath)
        {
            // Only a top-level name passes; Firestore also takes nested collection paths, with an
            // odd number of segments.
            if (string.IsNullOrEmpty(collectionPath) || collectionPath.Contains('/'))
            {
                throw new ArgumentException("Invalid collection path: " + collectionPath);
            }
            return new CollectionReference(this, collectionPath);
        }

        public IDocumentReference GetDocument(string documentPath)
        {
            var parts = (documentPath ?? "").Split('/');
            // Firestore also accepts documents in subcollections, with any even number of
            // segments; this takes exactly two.
            if (parts.Length != 2 || parts[0].Length == 0 || parts[1].Length == 0)
            {
                throw new ArgumentException("Invalid document path: " + documentPath);
            }
            return new DocumentReference(this, parts[0], parts[1]);
        }

        // Documents of a collection, ordered by id as Firestore returns them.
        internal SortedDictionary<string, Dictionary<string, object>> Documents(string collection)
        {
            if (!collections.TryGetValue(collection, out var documents))
            {
                documents = new SortedDictionary<string, Dictionary<string, object>>(StringComparer.Ordinal);
                collections[collection] = documents;
            }
            return documents;
        }
    }

    internal class Query(FirebaseFirestoreImplementation database, string collection, Func<Dictionary<string, object>, bool> filter, int limit = int.MaxValue) : IQuery
    {
        protected FirebaseFirestoreImplementation Database => database;
        protected string Collection => collection;

        public IQuery WhereGreaterThan(string field, object value)
        {
            var wanted = FieldMapper.ToField(value);
            return new Query(Database, Collection,
                fields => filter(fields) && fields.TryGetValue(field, out var found) && FieldMapper.Compare(found, wanted) > 0, limit);
        }

        public IQuery LimitedTo(int limit) => new Query(Database, Collection, filter, limit);

        public Task<IQuerySnapshot<T>> GetDocumentsAsync<T>(Source source = Source.Default)
        {
            // Source is ignored and results stay in id order with the limit applied there;
            // Firestore orders a greater-than query by that field first.
            var documents = Database.Documents(Collection).Values
                .Where(filter)
                .Take(limit)
                .Select(fields => (IDocumentSnapshot<T>)new DocumentSnapshot<T>(FieldMapper.ToModel<T>(fields)))
                .ToList();
            return Task.FromResult<IQuerySnapshot<T>>(new QuerySnapshot<T>(documents));
        }
    }

    internal sealed class CollectionReference(FirebaseFirestoreImplementation database, string collection)
        : Query(database, collection, fields => true), ICollectionReference
    {
        private const string IdChars = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789";

        public IDocumentReference CreateDocument()
        {
            var id = new string(Enumerable.Range(0, 20).Select(i => IdChars[Random.Shared.Next(IdChars.Length)]).ToArray());
            return new DocumentReference(Database, Collection, id);
        }
    }

    internal sealed class DocumentReference(FirebaseFirestoreImplementation database, string collection, string id) : IDocumentReference
    {
        public string Id => id;

        public Task SetDataAsync(object data, SetOptions setOptions = null)
        {
            if (data == null)
            {
                return Task.FromException(new ArgumentNullException(nameof(data)));
            }
            var documents = database.Documents(collection);
            // Only top-level fields are merged, so a nested map replaces the stored one; Firestore
            // merges nested maps too.
            var merge = setOptions != null && setOptions.IsMerge && documents.ContainsKey(Id);
            var fields = merge ? new Dictionary<string, object>(documents[Id]) : new Dictionary<string, object>();
            Write(fields, FieldMapper.ToFields(data));
            documents[Id] = fields;
            return Task.CompletedTask;
        }

        public Task UpdateDataAsync(params (string, object)[] data) => Update(data);

        public Task UpdateDataAsync(Dictionary<object, object> data) => Update(data.Select(pair => (pair.Key.ToString(), pair.Value)));

        public Task DeleteDocumentAsync()
        {
            database.Documents(collection).Remove(Id);
            return Task.CompletedTask;
        }

        public Task<IDocumentSnapshot<T>> GetDocumentSnapshotAsync<T>(Source source = Source.Default)
        {
            database.Documents(collection).TryGetValue(Id, out var fields);
            return Task.FromResult<IDocumentSnapshot<T>>(new DocumentSnapshot<T>(FieldMapper.ToModel<T>(fields)));
        }

        private Task Update(IEnumerable<(string, object)> data)
        {
            if (!database.Documents(collection).TryGetValue(Id, out var fields))
            {
                return Task.FromException(new InvalidOperationException("NOT_FOUND: No document to update: " + collection + "/" + Id));
            }
            // Names are literal keys; Firestore's update treats a dotted name such as a.b as a
            // path into nested maps.
            Write(fields, data.Select(pair => (pair.Item1, FieldMapper.ToField(pair.Item2))));
            return Task.CompletedTask;
        }

        private static void Write(Dictionary<string, object> fields, IEnumerable<(string, object)> values)
        {
            foreach (var (name, value) in values)
            {
                fields.TryGetValue(name, out var current);
                fields[name] = value is FieldValue sentinel ? sentinel.Resolve(current) : value;
            }
        }
    }

    internal sealed record DocumentSnapshot<T>(T Data) : IDocumentSnapshot<T>;

    internal sealed record QuerySnapshot<T>(IEnumerable<IDocumentSnapshot<T>> Documents) : IQuerySnapshot<T>;
}
