// Stand-in for the maker's business and data layer (BrariVan.Core.Security): the members the Dashboard add-in calls.
using System.Collections.Generic;

namespace BrariVan.Core.Security
{
    /// <summary>The securable operations a component defines.</summary>
    public class ComponentSecurableOperations
    {
        private readonly SecurableOperationCollection _operations = new SecurableOperationCollection();

        protected static SecurableOperation CreateOperation(string domain, string permission, string name, SecurableOperationPermission operationPermission)
        {
            return new SecurableOperation(domain, permission, name, operationPermission);
        }

        protected void AddOperation(SecurableOperation operation)
        {
            _operations.Add(operation);
        }

        public SecurableOperationCollection Operations
        {
            get { return _operations; }
        }
    }

    public enum SecurableDataPermission { ViewAll }

    /// <summary>An operation that needs a permission (technician_permission: domain and permission) unless one is an administrator.</summary>
    public class SecurableOperation
    {
        public SecurableOperation(string domain, string permission, string name, SecurableOperationPermission operationPermission)
        {
            Domain = domain;
            Permission = permission;
            Name = name;
            OperationPermission = operationPermission;
        }

        public string Domain { get; private set; }
        public string Permission { get; private set; }
        public string Name { get; private set; }
        public SecurableOperationPermission OperationPermission { get; private set; }
    }

    public class SecurableOperationCollection : List<SecurableOperation>
    {
    }

    public enum SecurableOperationPermission { View }

}
