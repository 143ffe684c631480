namespace 多角色专用 { }
