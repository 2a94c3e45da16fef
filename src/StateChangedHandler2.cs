internal delegate void StateChangedHandler2(DeviceState state);
