@rem 本程序没有要注册的 COM 组件
