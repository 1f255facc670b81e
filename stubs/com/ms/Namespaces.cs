// Stand-in for the J# namespaces com.ms.win32, com.ms.com, com.ms.dll and com.ms.vjsharp: the tree imports them and uses none of their types.
namespace com.ms.win32 { }
namespace com.ms.com { }
namespace com.ms.dll { }
namespace com.ms.vjsharp { }
