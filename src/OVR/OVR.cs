using System;

namespace OVR
{
    /// <summary>
    /// Eight pointer-sized slots follow the header so the native side can read API-specific data
    /// from a fixed layout; keep the field order and count unchanged or the struct will no longer
    /// match what the runtime reads.
    /// </summary>
    public struct ovrRenderAPIConfig_Raw
    {
            
        /// Header.
        public ovrRenderAPIConfigHeader Header;
                
        /// PlatformData_0
        public System.IntPtr PlatformData_0;
                
        /// PlatformData_1
        public System.IntPtr PlatformData_1;
                
        /// PlatformData_2
        public System.IntPtr PlatformData_2;
                
        /// PlatformData_3
        public System.IntPtr PlatformData_3;
                
        /// PlatformData_4
        public System.IntPtr PlatformData_4;
                
        /// PlatformData_5
        public System.IntPtr PlatformData_5;
                
        /// PlatformData_6
        public System.IntPtr PlatformData_6;
                
        /// PlatformData_7
        public System.IntPtr PlatformData_7;
    }

    /// The API type of the RenderConfig.
    public enum ovrRenderAPIType
    {
        /// Undefined API.
        ovrRenderAPI_None,
            
        /// OpenGL Core/ Desktop GL.
        ovrRenderAPI_OpenGL,
            
        /// OpenGL ES/ Android GL.
        ovrRenderAPI_Android_GLES,
            
        /// D3D 9.
        ovrRenderAPI_D3D9,
            
        /// D3D 10.
        ovrRenderAPI_D3D10,
            
        /// D3D 11.
        ovrRenderAPI_D3D11,
            
        /// Count.
        ovrRenderAPI_Count,
    }

    /// Sensor data that is returned as part of ovrTrackingState.
    public struct ovrSensorData
    {
        /// Accelerometer reading in m/s^2.
        public ovrVector3f Accelerometer;
            
        /// Gyro reading in rad/s.
        public ovrVector3f Gyro;
            
        /// Magnetometer reading in gauss.
        public ovrVector3f Magnetometer;
            
        /// Sensor temperature reading in degrees Celsius.
        public float Temperature;
            
        /// Sensor sample time stamp. 
        public float TimeInSeconds;
    }

    public enum ovrStatusBits
    {
        /// <summary>
        /// Values are single bits so several can be combined; test StatusFlags with a bitwise AND,
        /// not equality.
        /// </summary>
        ovrStatus_OrientationTracked = 1,
        /// <summary>
        /// Set while position is being tracked; it can be clear even when
        /// ovrStatus_PositionConnected is set.
        /// </summary>
        ovrStatus_PositionTracked = 2,
        /// Flag is set when CameraPose is available.
        ovrStatus_CameraPoseTracked = 4,
        /// Flag is set when tracked position is connected.
        ovrStatus_PositionConnected = 0x20,
        /// Flag is set when HMD is connected.
        ovrStatus_HmdConnected = 0x80,
    }

    /// Header of rendering texture block.
    public struct ovrTextureHeader
    {
            
        /// The API type of this texture; it can be one of the following:
        /// OpenGL, D3D10, D3D11, Android.
        public ovrRenderAPIType API;
            
        /// The size of the texture.
        public ovrSizei TextureSize;
            
        /// Position and size of rendering viewport.
        public ovrRecti RenderViewport;
    }

    /// Texture used for rendering. 
    public struct ovrTexture_Raw
    {
            
        /// The header of the texture.
        public ovrTextureHeader Header;
                
        /// PlatformData_0
        public System.IntPtr PlatformData_0;
                
        /// PlatformData_1
        public System.IntPtr PlatformData_1;
                
        /// PlatformData_2
        public System.IntPtr PlatformData_2;
                
        /// PlatformData_3
        public System.IntPtr PlatformData_3;
                
        /// PlatformData_4
        public System.IntPtr PlatformData_4;
                
        /// PlatformData_5
        public System.IntPtr PlatformData_5;
                
        /// PlatformData_6
        public System.IntPtr PlatformData_6;
                
        /// PlatformData_7
        public System.IntPtr PlatformData_7;
    }

    /// <summary>
    /// Values are bit flags meant to be ORed together; ovrTrackingCap_Idle shares no bit with the
    /// others, so combining it with them still yields a distinct value.
    /// </summary>
    public enum ovrTrackingCaps
    {
        /// Supports orientation tracking (IMU).
        ovrTrackingCap_Orientation = 0x0010,
            
        /// Supports yaw drift correction via a magnetometer or other means.
        ovrTrackingCap_MagYawCorrection = 0x0020,
            
        /// Supports positional tracking.
        ovrTrackingCap_Position = 0x0040,
            
        /// Overrides the other flags. Indicates that the application
        /// doesn't care about tracking settings. This is the internal
        /// default before ovrHmd_ConfigureTracking is called.
        ovrTrackingCap_Idle = 0x0100,
    }

    /// Tracking results provided by the ovrHmd_GetTrackingState call.
    public struct ovrTrackingState
    {
        
        /// Predicted head pose (and derivatives) at the requested absolute time.
		public ovrPoseStatef HeadPose;
            
		/// <summary>
		/// Pose of the tracking camera; it is meaningful only when StatusFlags has
		/// ovrStatus_CameraPoseTracked set.
		/// </summary>
		public ovrPosef CameraPose;

		/// <summary>
		/// Same camera pose as CameraPose but leveled; it likewise depends on
		/// ovrStatus_CameraPoseTracked.
		/// </summary>
		public ovrPosef LeveledCameraPose;
            
        /// The most recent sensor data received from the HMD.
        public ovrSensorData RawSensorData;
            
        /// Tracking status described by ovrStatusBits.
        public uint StatusFlags;
        
    }
}
