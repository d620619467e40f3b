/*
 * RGPIPCam: page-side object of the IPCam add-in part.
 * new RGPIPCam(uid, cfg) takes the element "#id<uid>" that RGPIPCam.GetHtmlString writes and the
 * options of RGPIPCam.GetJSString. It plays the camera in the ".scrn" element with the player of
 * its live type (IPCamN.js: JPEG images reloaded every cfg.interval ms; IPCamS.js: RTSP stream
 * over a WebSocket), both written to ../scripts/ by the build; the ".menu" overlay plays/pauses.
 */
function RGPIPCam(uid, cfg) {
    var self = this;
    this.uid = uid;
    this.cfg = cfg;
    this.player = null;
    this.elm = document.querySelector('#id' + uid);
    if (!this.elm) {
        return;
    }
    this.scrn = this.elm.querySelector('.scrn');
    var menu = this.elm.querySelector('.menu');
    this.elm.addEventListener('mouseenter', function () { menu.style.display = 'block'; });
    this.elm.addEventListener('mouseleave', function () { menu.style.display = 'none'; });
    this.elm.querySelector('.play').addEventListener('click', function () { self.play(); });
    this.elm.querySelector('.pause').addEventListener('click', function () { self.stop(); });

    var name = cfg.liveType === 'STREAM' ? 'IPCamS' : 'IPCamN';
    RGPIPCam.load(name, function () {
        if (name === 'IPCamS') {
            var ws = (cfg.protocol === 'HTTPS' ? 'wss://' : 'ws://') + cfg.ipAddress +
                (Number(cfg.port) >= 0 ? ':' + cfg.port : '') + '/rtsp-over-websocket';
            self.player = new IPCamS(self.scrn, ws, cfg.liveUri);
        } else {
            self.player = new IPCamN(self.scrn, cfg.liveUri, cfg.interval);
        }
        self.play();
    });
}

/* Loads ../scripts/<name>.js once, then calls done. */
RGPIPCam.load = function (name, done) {
    if (window[name]) {
        done();
        return;
    }
    var s = document.createElement('script');
    s.src = '../scripts/' + name + '.js';
    s.onload = done;
    document.head.appendChild(s);
};

RGPIPCam.prototype.play = function () {
    if (this.player && this.cfg.liveUri) {
        this.player.play();
    }
};

RGPIPCam.prototype.stop = function () {
    if (this.player) {
        this.player.stop();
    }
};

/* The camera reads no device values. */
RGPIPCam.prototype.update = function () {
};

window.RGPIPCam = RGPIPCam;
