/*
 * BkWorker.js: the page's background timer, a Web Worker. Given {interval: ms} it posts 'tick'
 * every interval ms (a worker's timer keeps its pace while the page's own timers are throttled);
 * given {interval: 0} it stops.
 */
var timer = null;
onmessage = function (e) {
    if (timer) clearInterval(timer);
    timer = e.data.interval > 0 ? setInterval(function () { postMessage('tick'); }, e.data.interval) : null;
};
