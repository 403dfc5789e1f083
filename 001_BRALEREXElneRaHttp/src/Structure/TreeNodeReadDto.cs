namespace BRALEREX.ElneRa.Http.Structure
{
    using System = global::System;
    using System.Linq;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Text.Json.Serialization;

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.6.3.0 (NJsonSchema v11.5.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public class TreeNodeReadDto : System.ComponentModel.INotifyPropertyChanged 
    {
        /// <summary>
        /// The reference id.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Required]
        [System.Text.Json.Serialization.JsonPropertyName("refId")]
        public string RefId { get; set; }

        /// <summary>
        /// The index relative to siblings.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("index")]
        public int Index { get; set; }

        /// <summary>
        /// The name to show in the ui.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Required]
        [System.Text.Json.Serialization.JsonPropertyName("name")]
        public string Name { get; set; }

        /// <summary>
        /// The parent id, or null if the payload is a root node.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("parentRefId")]
        public string? ParentRefId { get; set; }

        [System.ComponentModel.DataAnnotations.Required]
        [System.Text.Json.Serialization.JsonPropertyName("children")]
        public System.Collections.Generic.ICollection<TreeNodeReadDto> Children { get; set; } = new System.Collections.ObjectModel.Collection<TreeNodeReadDto>();

        [System.Text.Json.Serialization.JsonPropertyName("isLeaf")]
        public bool IsLeaf { get; set; }

        [System.Text.Json.Serialization.JsonPropertyName("isRoot")]
        public bool IsRoot { get; set; }

        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        [System.Text.Json.Serialization.JsonPropertyName("refType")]
        [System.Text.Json.Serialization.JsonConverter(typeof(JsonStringEnumConverter<RefTypes>))]
        public RefTypes RefType { get; set; }

        [System.Text.Json.Serialization.JsonPropertyName("isArchived")]
        public bool IsArchived { get; set; }

        public event PropertyChangedEventHandler? PropertyChanged;

        private string _fullTreePath = string.Empty;
        private string _rootProjectName = string.Empty;
        private string _rootProjectRefId = string.Empty;
        private string _parentCollectionName = string.Empty;
        private string _parentTreePath = string.Empty;
        private string _treePathPreview = string.Empty;
        private bool _isSelected;

        [System.Text.Json.Serialization.JsonIgnore]
        public string FullTreePath
        {
            get => _fullTreePath;
            set => SetStringProperty(ref _fullTreePath, value);
        }

        [System.Text.Json.Serialization.JsonIgnore]
        public string RootProjectName
        {
            get => _rootProjectName;
            set => SetStringProperty(ref _rootProjectName, value);
        }

        [System.Text.Json.Serialization.JsonIgnore]
        public string RootProjectRefId
        {
            get => _rootProjectRefId;
            set => SetStringProperty(ref _rootProjectRefId, value);
        }

        [System.Text.Json.Serialization.JsonIgnore]
        public string ParentCollectionName
        {
            get => _parentCollectionName;
            set => SetStringProperty(ref _parentCollectionName, value);
        }

        [System.Text.Json.Serialization.JsonIgnore]
        public string ParentTreePath
        {
            get => _parentTreePath;
            set => SetStringProperty(ref _parentTreePath, value);
        }

        [System.Text.Json.Serialization.JsonIgnore]
        public string TreePathPreview
        {
            get => _treePathPreview;
            set => SetStringProperty(ref _treePathPreview, value);
        }

        [System.Text.Json.Serialization.JsonIgnore]
        public string SearchTreePath { get; set; } = string.Empty;

        [System.Text.Json.Serialization.JsonIgnore]
        public bool IsSelected
        {
            get => _isSelected;
            set
            {
                if (_isSelected == value)
                {
                    return;
                }

                _isSelected = value;
                OnPropertyChanged();
            }
        }

        private void OnPropertyChanged([CallerMemberName] string? propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public void ApplyTreePathDetails(TreeNodeReadDto root, IReadOnlyList<TreeNodeReadDto> path)
        {
            var parent = path.Count > 1 ? path[path.Count - 2] : null;

            FullTreePath = string.Join(" / ", path.Select(x => x.Name));
            RootProjectName = root?.Name ?? string.Empty;
            RootProjectRefId = root?.RefId ?? string.Empty;
            ParentCollectionName = parent?.Name ?? string.Empty;
            ParentTreePath = path.Count > 1
                ? string.Join(" / ", path.Take(path.Count - 1).Select(x => x.Name))
                : string.Empty;

            var previewTake = System.Math.Min(2, System.Math.Max(1, path.Count - 1));
            TreePathPreview = string.Join(" > ", path.Take(previewTake).Select(x => x.Name));
        }

        private void SetStringProperty(ref string field, string? value, [CallerMemberName] string? propertyName = null)
        {
            value ??= string.Empty;

            if (field == value)
            {
                return;
            }

            field = value;
            OnPropertyChanged(propertyName);
        }
    }

}

#pragma warning restore  1591
