// Namespaces that core files use without importing them
global using IxmeFen.Defines;
global using IxmeFen.List;
global using IxmeFen.Objects;
global using IxmeFen.Serializer;
global using IxmeFen.Store;
