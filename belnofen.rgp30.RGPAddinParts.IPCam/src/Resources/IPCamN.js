/*
 * IPCamN: JPEG player of RGPIPCam. Reloads the <img> from the camera's image URI every interval
 * milliseconds while playing.
 */
function IPCamN(img, uri, interval) {
    this.img = img;
    this.uri = uri;
    this.interval = interval;
    this.timer = null;
}

IPCamN.prototype.play = function () {
    var self = this;
    if (this.timer) {
        return;
    }
    var next = function () {
        self.img.src = self.uri + (self.uri.indexOf('?') < 0 ? '?' : '&') + '_=' + Date.now();
    };
    next();
    this.timer = setInterval(next, this.interval);
};

IPCamN.prototype.stop = function () {
    clearInterval(this.timer);
    this.timer = null;
};

window.IPCamN = IPCamN;
