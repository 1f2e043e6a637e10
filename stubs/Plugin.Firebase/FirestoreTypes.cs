// Stand-in for Plugin.Firebase (Firestore): the public interfaces and small types the app names.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Plugin.Firebase.Firestore
{
    public interface IFirestoreObject
    {
    }

    [AttributeUsage(AttributeTargets.Property)]
    public sealed class FirestorePropertyAttribute : Attribute
    {
        public FirestorePropertyAttribute(string propertyName) => PropertyName = propertyName;

        public string PropertyName { get; }
    }

    public enum Source
    {
        Default, Server, Cache
    }

    public sealed class SetOptions
    {
        internal bool IsMerge { get; private set; }

        public static SetOptions Merge() => new SetOptions { IsMerge = true };
    }

    // A sentinel: resolved against the field's current value when the write happens.
    public sealed class FieldValue
    {
        private readonly long? increment;

        private FieldValue(long? increment) => this.increment = increment;

        public static FieldValue ServerTimestamp() => new FieldValue(null);

        public static FieldValue IntegerIncrement(long incrementValue) => new FieldValue(incrementValue);

        internal object Resolve(object current)
        {
            if (increment == null)
            {
                // This takes the device clock at write time; Firestore fills in the server's time.
                return DateTimeOffset.UtcNow;
            }
            if (current is double d)
            {
                return d + increment.Value;
            }
            return (current is long l ? l : 0L) + increment.Value;
        }
    }

    public interface IFirebaseFirestore
    {
        ICollectionReference GetCollection(string collectionPath);
        IDocumentReference GetDocument(string documentPath);
    }

    public interface IQuery
    {
        IQuery WhereGreaterThan(string field, object value);
        IQuery LimitedTo(int limit);
        Task<IQuerySnapshot<T>> GetDocumentsAsync<T>(Source source = Source.Default);
    }

    public interface ICollectionReference : IQuery
    {
        IDocumentReference CreateDocument();
    }

    public interface IDocumentReference
    {
        string Id { get; }
        Task SetDataAsync(object data, SetOptions setOptions = null);
        Task UpdateDataAsync(params (string, object)[] data);
        Task UpdateDataAsync(Dictionary<object, object> data);
        Task DeleteDocumentAsync();
        Task<IDocumentSnapshot<T>> GetDocumentSnapshotAsync<T>(Source source = Source.Default);
    }

    public interface IQuerySnapshot<T>
    {
        IEnumerable<IDocumentSnapshot<T>> Documents { get; }
    }

    public interface IDocumentSnapshot<T>
    {
        T Data { get; }
    }
}
