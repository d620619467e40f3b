/*
 * IPCamS: stream player of RGPIPCam. Plays the camera's rtsp:// URI in the <video> over a
 * WebSocket (RTSP over WS/WSS) with media-stream-library, which every page loads.
 */
function IPCamS(video, wsUri, rtspUri) {
    this.video = video;
    this.wsUri = wsUri;
    this.rtspUri = rtspUri;
    this.pipeline = null;
}

IPCamS.prototype.play = function () {
    var lib = window.mediaStreamLibrary;
    if (this.pipeline || !lib) {
        return;
    }
    var p = new lib.pipelines.Html5VideoPipeline({
        ws: { uri: this.wsUri },
        rtsp: { uri: this.rtspUri },
        mediaElement: this.video
    });
    this.pipeline = p;
    p.ready.then(function () { p.rtsp.play(); });
};

IPCamS.prototype.stop = function () {
    if (this.pipeline) {
        this.pipeline.close();
        this.pipeline = null;
    }
};

window.IPCamS = IPCamS;
